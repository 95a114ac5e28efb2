using UnityEngine;

public class BadFlyWood : MonoBehaviour {

	// Use this for initialization
	void Awake ()
    {
        int ran = Random.Range(0,2);

        // Half the time the wood is mirrored to the other side and its rotation reset.
        if(ran == 0)
        {
            gameObject.transform.position = new Vector3(-gameObject.transform.position.x, gameObject.transform.position.y, 0);
            gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }

        // Each wood drops one UpPoint at its height, so passing it scores a point; Start moves the wood
        // to the level height only later, so the UpPoint takes that height now.
        Object UpPoint = Resources.Load("UpPoint");
        Vector3 UpPointV = new Vector3(0, CameraControl.levelhigh, 0);
        Instantiate(UpPoint, UpPointV, Quaternion.Euler(0, 0, 0));
    }

	void Start () {

        // Start runs after Awake, so the wood takes the level height while keeping the mirrored x.
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, CameraControl.levelhigh, 1f);
        
    }
}
