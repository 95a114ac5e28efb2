/*
 * Randomly flips the object upside down, places it near CameraControl.levelhigh at z = 1, and
 * spawns an UpPoint marker at x = 0.
 */
using UnityEngine;

public class Wood : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        int random = Random.Range(0, 2);
        if(random == 1)
        {
            // The integer Random.Range(0, 2) returns only 0 or 1, so this 180-degree flip about X
            // happens about half the time.
            gameObject.transform.Rotate(new Vector3(180, 0, 0));
        }
        else
        {
            gameObject.transform.Rotate(new Vector3(0, 0, 0));
        }
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, CameraControl.levelhigh - Random.Range(-0.5f, 0.501f), 1);

        GameObject PutUpPoint = Resources.Load("UpPoint") as GameObject;
        Vector3 PutPoint = new Vector3(0, gameObject.transform.position.y, 0);
        Instantiate(PutUpPoint, PutPoint, Quaternion.Euler(0f, 0f, 0f));

    }
}
