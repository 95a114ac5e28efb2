/*
 * Moves a title-screen bird that patrols between x ±2.4, flipping at each edge. It jumps at random
 * intervals of 0.5 to 1.8 seconds and is never allowed below y -3.5.
 */
using UnityEngine;

public class IndexBrid : MonoBehaviour {


    public float speed;
    public Rigidbody2D body;
    public float flytimer;
    public float timer;
	// Use this for initialization
	void Start () {
		speed = 0.03f;
		flytimer = Random.Range(0.5f,1.8f);
		body = gameObject.GetComponent<Rigidbody2D>();

	}
	
	// Update is called once per frame
	void Update () {
        
                gameObject.transform.position += new Vector3(speed,0,0);
            if(gameObject.transform.position.x > 2.4f)
            {
                gameObject.transform.localRotation = Quaternion.Euler(0, 180, 0);
                speed = -speed;
            }
            else if(gameObject.transform.position.x < -2.4f)
            {
                gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
            

                speed = -speed;
            } 
			timer+=Time.deltaTime;
			if(timer>flytimer)
			{
			// After each jump the timer resets and a new interval is drawn.
			body.AddForce(Vector2.up*250);
			flytimer = Random.Range(0.5f,1.8f);
			timer=0;
			}
			if(gameObject.transform.position.y < - 3.5f)
			{
			gameObject.transform.position = new Vector3(gameObject.transform.position.x,-3.5f,gameObject.transform.position.z);
			}
    }
}
