using UnityEngine;

/// <summary>
/// Dead bird body flung away from the object that was hit.
/// </summary>
public class BridDead : MonoBehaviour {

    public float Rotx, Roty;
    public Vector2 V2;
    public Rigidbody2D me;
    public int rott;
    void Start () {
        rott = 5;
        me = gameObject.GetComponent<Rigidbody2D>();
        V2 = new Vector2(Random.Range(100, 120), Random.Range(100, 120));
        // Rotx and Roty are the bird's offset from what it hit, set just before this is spawned.
        Rotx = CH_Control.Rotx;
        Roty = CH_Control.Roty;
        if(Rotx<0)
        {
            V2.x = -V2.x;
        }
        if(Roty<0)
        {
            V2.y = -V2.y;
        }
        // The x push throws it sideways, away from what it hit; the y push, with Vector2.down on a
        // negative value, always ends up upward.
        if (V2.x >0)
        {
            me.AddForce(Vector2.right * V2.x);
        }
        else
        {
            me.AddForce(Vector2.left * -V2.x);
        }
        if(V2.y>0)
        {            
            me.AddForce(Vector2.up * V2.y);
        }
        else
        {
            me.AddForce(Vector2.down * V2.y);
        }
    }
	
	// Update is called once per frame
	void Update () {
        // It spins clockwise when the push x is positive, otherwise counter-clockwise.
        if (V2.x >0)
        {
            rott = -5;
        }
        gameObject.transform.Rotate(new Vector3(0, 0, rott));
    }
}
