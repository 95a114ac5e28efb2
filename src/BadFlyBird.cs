/*
 * Drives a flying enemy that waits until the object named "Bird" rises to within a random range
 * below it. It then jumps once, starts animating and drifts toward the opposite side until it is
 * off screen. Awake caches components and picks the range, and Start picks the drift direction
 * from the spawn side. Update calls birdfly only once, because birdfly sets fly and move.
 */
using UnityEngine;
using UnityEngine.UI;


public class BadFlyBird : MonoBehaviour {

    public Animator myam;

    public GameObject target;
    public float speed;
    public Rigidbody2D body;
    public bool fly;
    public bool move;
    public float ty;
    public float range;

    void Awake ()
    {
        body = gameObject.GetComponent<Rigidbody2D>();
        myam = gameObject.GetComponent<Animator>();
        myam.enabled = false;

        target  = GameObject.Find("Bird");
        fly = false;
        move = false;
        range = Random.Range(1f,1.8f);
    }

	// Use this for initialization
	void Start ()
    {
        if(gameObject.transform.position.x > 0)
        {
            speed = -0.055f;
        }
        else
        {
            speed = 0.055f;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		if(target != null)
        {
            ty = target.transform.position.y;
        }
        else
        {
            ty = 0;
        }

        // With range 1.5 and this bird at y 10, it starts once the target passes 8.5. After that,
        // move keeps it going even if the target drops or is gone (ty 0).
        if(ty > gameObject.transform.position.y-range || move)
        {
            gameObject.transform.position += new Vector3(speed,0,0);
        
            if(!fly)
            {
                birdfly();
            }
        }       

        if (gameObject.transform.position.x > 5.5f || gameObject.transform.position.x < -5.5f)
        {

            Destroy(gameObject);
        }
    }

    void birdfly()
    {
        body.AddForce(Vector2.up * 275);
        body.gravityScale = 1;
        myam.enabled = true;
        fly = true;
        move = true;
    }
}
