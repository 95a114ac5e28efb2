/*
 * Moves the object to within half a unit of CameraControl.levelhigh at z = 1 and spawns an UpPoint
 * marker at x = 0 at that height.
 */
using UnityEngine;

public class NestWood : MonoBehaviour
{
    private void Awake()
    {
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, CameraControl.levelhigh - Random.Range(-0.5f, 0.501f), 1);

        GameObject PutUpPoint = Resources.Load("UpPoint") as GameObject;
        Vector3 PutPoint = new Vector3(0, gameObject.transform.position.y, 0);
        Instantiate(PutUpPoint, PutPoint, Quaternion.Euler(0f, 0f, 0f));

    }

}
