/*
 * Runs a bird hazard placed at the current level height that patrols between x -2.55 and 2.55,
 * flipping to face its way at each edge. Start picks its height, side and speed, then drops one
 * UpPoint scoring marker at its height.
 */
using UnityEngine;

public class BridB : MonoBehaviour {

    public float speed;


	void Start () {
        
        // Subtracting a value in -0.5..0.501 puts the bird up to 0.5 above or about 0.5 below
        // levelhigh.
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, CameraControl.levelhigh - Random.Range(-0.5f,0.501f),1f);

        // Speed is twice the camera climb per frame, plus up to ±0.01, read at spawn time. Birds
        // spawned after the camera speeds up therefore move faster.
        speed = CameraControl.cameraupspeed*2;
        speed = speed + Random.Range(-0.01f,0.01f);
        int ran = Random.Range(0,2);

        if (ran == 1)
        {
            // On the right side it turns 180° about y to face left and takes a negative speed.
            gameObject.transform.position = new Vector3(Random.Range(0.5f, 2.55f), gameObject.transform.position.y, gameObject.transform.position.z);
            gameObject.transform.localRotation = Quaternion.Euler(0, 180, 0);
            speed = -speed;
        }
        else
        {
            gameObject.transform.position = new Vector3(Random.Range(-0.5f, -2.55f), gameObject.transform.position.y, gameObject.transform.position.z);
        }

        Object UpPoint = Resources.Load("UpPoint");
        Vector3 UpPointV = new Vector3(0, gameObject.transform.position.y, 0);
        Instantiate(UpPoint, UpPointV, Quaternion.Euler(0, 0, 0));
    }
	
	// Update is called once per frame
	void Update () {
        
                gameObject.transform.position += new Vector3(speed,0,0);
            if(gameObject.transform.position.x > 2.55f)
            {
                gameObject.transform.localRotation = Quaternion.Euler(0, 180, 0);
                speed = -speed;
            }
            else if(gameObject.transform.position.x < -2.55f)
            {
                gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
            

                speed = -speed;
            }   
    }
}
