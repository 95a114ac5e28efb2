/*
 * Controls the player bird. Each tap or Space gives an upward impulse, turns it to face the other
 * way and reverses its sideways swing, and the first tap starts the game. FixedUpdate applies the
 * swing only while GameControl.Playing. A "dead" trigger records the hit direction in Rotx/Roty
 * for the spawned dead-bird prefab, saves tap and play totals, may flag an ad, ends the game and
 * destroys the bird. An "UpPoint" trigger adds a point. The skin is loaded from the "MyBird" pref.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CH_Control : MonoBehaviour {

    public bool positive;
    /// <summary>
    /// Y rotation applied on the next tap, either 0 or -180.
    /// </summary>
    public int posS;
    public float SwingPower;
    public int UpPower;
    /// <summary>
    /// Counts taps in this run, added to the saved "Fly" total on death.
    /// </summary>
    public int fly;

    public Rigidbody2D body;
    public static int MyPoint;
    public Text Point;

    public AudioClip clip;
    public AudioClip bdead;
    /// <summary>
    /// Offset from the obstacle to the bird at the fatal hit. It is read by the dead bird to pick
    /// its throw direction.
    /// </summary>
    public static float Rotx, Roty;
    public SpriteRenderer mysp;
    public Animator myam;
    public DateTime now;
    /// <summary>
    /// A yyMMddHHmm timestamp, for example 2403051207 at 12:07 on 5 March 2024; too large for an int,
    /// so it is a long and "LastAdstime" is saved as a string.
    /// </summary>
    public static long adstime;
    void Awake()
    {
        body = gameObject.GetComponent<Rigidbody2D>();
        myam = gameObject.GetComponent<Animator>();
        myam.runtimeAnimatorController = Resources.Load("Animator/"+PlayerPrefs.GetString("MyBird","Bird"), typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
        // The animator stays off until the first tap, so the bird is still before play begins.
        myam.enabled = false;
        
    }


    void Start ()
    {
        mysp = gameObject.GetComponent<SpriteRenderer>();
        mysp.sprite = Resources.Load("CH/"+PlayerPrefs.GetString("MyBird","Bird"), typeof(Sprite)) as Sprite;
        fly = 0;
        SwingPower = -0.05f;
        UpPower = 250;
        positive = false;
        posS= -180;        
        MyPoint = 0;
    }
	
	// Update is called once per frame
	void Update ()
    {
        move();       
	}

    void FixedUpdate()
    {
        if(GameControl.Playing)
        {
            gameObject.transform.position += new Vector3(SwingPower, 0, 0);
        }        
    }

    void move()
    {
        // posS is taken from positive, then positive is set from posS after a tap, so successive
        // taps alternate the facing between 0 and -180.
        if(!positive)
        {
            posS = 0;
        }
        else if(positive) 
        {
            posS = -180;
        }
        if(Input.GetMouseButtonDown(0)||Input.GetKeyDown(KeyCode.Space))
        {
        fly++;
        if(PlayerPrefs.GetString("Music","ON")=="ON")
        {
            AudioSource.PlayClipAtPoint(clip, new Vector3(0,Camera.main.transform.position.y, -10), 0.7f);
        }
        gameObject.transform.localRotation = Quaternion.Euler(0, posS, 0);

        body.AddForce(Vector2.up*UpPower);
        // SwingPower flips on each tap, so the bird zigzags at -0.05 then 0.05 per physics step.
        SwingPower = -SwingPower;
        if(posS==0)
        {
            positive = true;
        }
        else 
        {
            positive = false;
        }
        // Only the first tap of a run enables gravity and animation.
        if(!GameControl.Playing)
        {
        GameControl.Playing = true;
        body.gravityScale = 1;
        myam.enabled = true;
        }
        }

    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.tag == "dead")
        {
            if(PlayerPrefs.GetString("Music","ON")=="ON")
            {
                AudioSource.PlayClipAtPoint(bdead, new Vector3(0,Camera.main.transform.position.y, -10), 0.8f);
            }
            // Example: bird at x 1 and obstacle at x 2 give Rotx -1, so the dead bird is thrown
            // left.
            Rotx = gameObject.transform.position.x - col.transform.position.x;
            Roty = gameObject.transform.position.y - col.transform.position.y;
            UnityEngine.Object DeadBird = Resources.Load("Dead/"+PlayerPrefs.GetString("MyBird","Bird"));
            Instantiate(DeadBird, gameObject.transform.position, gameObject.transform.rotation);
            PlayerPrefs.SetInt("Fly",PlayerPrefs.GetInt("Fly",0)+fly);
            PlayerPrefs.SetInt("PlayAmount", PlayerPrefs.GetInt("PlayAmount",0)+1);
            PlayerPrefs.Save();
            Debug.Log(PlayerPrefs.GetInt("PlayAmount"));
            ShowAds();
            // Flags are set before Destroy, which takes effect at the end of the frame.
            GameControl.GameOver = true;
            GameControl.Playing = false;
            
            Destroy(gameObject);
        }
        else if(col.tag == "UpPoint")
        {
            
            MyPoint ++;
            Point.text = MyPoint.ToString();
            Destroy(col.gameObject);
        }
    }

    /// <summary>
    /// Builds a yyMMddHHmm number for the current time and compares it with the saved
    /// "LastAdstime". GoAds.isSHOW is set when the number is more than 4 above it and at least 5
    /// plays are recorded. Example: 2403051207 against 2403051202 differs by 5, so the ad is
    /// flagged.
    /// </summary>
    void ShowAds()
    {

        now = DateTime.Now;

        string year = now.Year.ToString();
        // Keeps the last two digits of the year, for a yyMMddHHmm value.
        year = year.Substring(2,2);

        string month = now.Month.ToString();
        if(month.Length == 1)
        {
            // Pads to two digits, for example "05".
            month = "0"+month;
        }

        string day = now.Day.ToString();
        if(day.Length == 1)
        {
            day = "0"+day;
        }

        string hour = now.Hour.ToString();
        if(hour.Length == 1)
        {
            hour = "0"+hour;
        }

        string min = now.Minute.ToString();
        if(min.Length == 1)
        {
            min = "0"+min;
        }

        adstime = long.Parse(year+month+day+hour+min);

        Debug.Log("上次"+PlayerPrefs.GetString("LastAdstime","0"));
        Debug.Log(adstime);
        if(adstime > long.Parse(PlayerPrefs.GetString("LastAdstime","0"))+4 && PlayerPrefs.GetInt("PlayAmount")>=5)
        {
            GoAds.isSHOW = true;
        }

    }
}
