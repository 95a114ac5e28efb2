/*
 * Moves a thrown object across the screen, spinning it while it falls under a random light
 * gravity. It destroys itself past ±4.7 in x, and it spins against its direction of travel.
 */
using UnityEngine;

public class Banana : MonoBehaviour {

    public float speed;
    public int rote;
    public Rigidbody2D body;
    void Awake () {
        gameObject.transform.rotation = Quaternion.Euler(0, 0, Random.Range(0,361));
        body = gameObject.GetComponent<Rigidbody2D>();
        body.gravityScale = Random.Range(0.3f, 0.51f);
        if(gameObject.transform.position.x>0)
        {
        speed = -0.1f;
        // The int overload of Random.Range excludes the maximum, so the spin is 2 to 8 degrees per
        // frame.
        rote = Random.Range(2,9);
        }
        else
        {
        speed = 0.1f;
        rote = -Random.Range(2,9);
        }

	}
	
	// Update is called once per frame
	void Update () {
        gameObject.transform.position += new Vector3(speed,0,0);
        gameObject.transform.Rotate(new Vector3(0,0,rote));
        if(gameObject.transform.position.x>4.7f|| gameObject.transform.position.x<-4.7f)
        {
            Destroy(gameObject);
        }
	}
}
