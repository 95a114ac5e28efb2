/*
 * Places a monkey on a random side of the screen near the current level height and spawns an
 * UpPoint marker at that height. Update then turns the Animator on again at random gaps of 0.8 to
 * 1.3 seconds, MakeBanana spawns a banana beside the monkey, and stopplay turns the Animator off.
 */
using UnityEngine;

public class MonkeyControl : MonoBehaviour
{
    /// <summary>
    /// Its sign follows the side: -0.3 on the left and 0.3 on the right, so the offset in
    /// MakeBanana always points toward x = 0.
    /// </summary>
    public float s;
    public Animator body;
    public float timer, throwtime;

    public void Awake()
    {
        body = gameObject.GetComponent<Animator>();
        int random = Random.Range(0, 2);
        if (random == 1)
        {
            gameObject.transform.Rotate(new Vector3(0, 180, 0));
            // The height is levelhigh minus a value in [-0.5, 0.501), so the monkey sits within
            // about half a unit of it.
            gameObject.transform.position = new Vector3(-2.64f, CameraControl.levelhigh - Random.Range(-0.5f, 0.501f), 0);
            s = -0.3f;
        }
        else
        {
            gameObject.transform.Rotate(new Vector3(0, 0, 0));
            gameObject.transform.position = new Vector3(2.64f, CameraControl.levelhigh - Random.Range(-0.5f, 0.501f), 0);
            s = 0.3f;
        }
        throwtime = Random.Range(0.8f, 1.3f);


        //產生‘上’的指示
        GameObject PutUpPoint = Resources.Load("UpPoint") as GameObject;
        Vector3 PutPoint = new Vector3(0, gameObject.transform.position.y, 0);
        Instantiate(PutUpPoint, PutPoint, Quaternion.Euler(0f, 0f, 0f));
    }

    void Update()
    {
        ThrowBanana();
    }

    private void ThrowBanana()
    {
        timer += Time.deltaTime;
        // When the limit is passed, the timer restarts from zero and a new limit is drawn, so the
        // gaps vary.
        if (timer > throwtime)
        {
            body.enabled = true;
            timer = 0;
            throwtime = Random.Range(0.8f, 1.3f);
        }
    }

    public void MakeBanana()
    {
        GameObject banana = Resources.Load("Banana") as GameObject;
        // On the right, 2.64 - 0.3 puts the banana at x = 2.34. On the left, -2.64 + 0.3 gives
        // -2.34.
        Vector3 banapos = new Vector3(gameObject.transform.position.x - s, gameObject.transform.position.y - 0.1f, gameObject.transform.position.z);
        Instantiate(banana, banapos, Quaternion.Euler(0f,0f,0f));
    }

    public void stopplay()
    {
        body.enabled = false;
    }
}
