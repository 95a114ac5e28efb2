/*
 * Moves the camera up at cameraupspeed each frame while playing, and eases toward the target when
 * it climbs near the top. Each frame it also spawns an obstacle every 4.5 units of climb at
 * levelhigh and a cloud every 3 units. It raises the climb speed every 5 seconds of play and
 * widens the obstacle pool at levels 10 and 30. Spawned obstacles read the static levelhigh and
 * cameraupspeed in their own Awake or Start.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {

    public int cloudf;
    public int cloudm;
    public int ran;
    /// <summary>
    /// This is the exclusive upper bound of the obstacle roll. At 23 the roll is 1..22: woods 1–16,
    /// BadBB 17–19, BadB 20–22. At 27 Monkey 23–26 is added, and at 31 BadFly 27–30.
    /// </summary>
    public int totalw;
    public static float cameraupspeed;
    public int level;

    public static float levelhigh;
    public float woodu;
    public float cameraSp;
    public GameObject target;
    void Awake()
    {
        totalw =23;
        woodu = 0;
        level = 1;
        levelhigh = 7.2f;
        cameraSp = 5f;
        cameraupspeed = 0.015f;
        cloudf = 0;
        cloudm = 9;
    }

	// Use this for initialization
	void Start ()
    {
        Object mywood = Resources.Load("Wood/Wood"+Random.Range(1,13));
        Instantiate(mywood);
    }
	
	// Update is called once per frame
	void Update () {
        if(GameControl.Playing)
        {
        gameObject.transform.position += new Vector3(0, cameraupspeed, 0);
        }
		makewood();
        makecloud();
        cameraspeed();
        difficult();
		if(target!=null)
		{
		if(target.transform.position.y > gameObject.transform.position.y - 1f)
        {
            Vector3 CHposition = new Vector3(0 ,target.transform.position.y + 1f, -10);
           // Each frame the camera covers 3% of the remaining distance, keeping it 1 unit above
           // the target.
           gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, CHposition, 0.03f);	
        }
		}
    }
    
    void makecloud()
    {
        if(Camera.main.transform.position.y > cloudf)
        {
            Vector3 RandomCloudSpawn = new Vector3(Random.Range(-2.5f,2.5f),cloudm-Random.Range(-1.8f,1.8f),0);
            ran = Random.Range(1,4);
            Object mycloud =  Resources.Load("Cloud/cloud"+ran);
            Instantiate(mycloud, RandomCloudSpawn, gameObject.transform.rotation);
            // cloudm stays 9 units above the threshold, so each cloud spawns about 9 units up,
            // ±1.8.
            cloudf += 3;
            cloudm += 3;

        }
    }
    void makewood()
    {
        if(gameObject.transform.position.y>woodu)
        {
            int ran = Random.Range(1,totalw);
            // levelhigh is raised before Instantiate, so the new obstacle reads the new height.
            levelhigh += 4.5f;
            woodu += 4.5f;            
            level ++;
            if (ran<17)
            {
                Object mywood = Resources.Load("Wood/Wood"+ran);
                Instantiate(mywood);
            }
            else if(ran>=17 && ran<20)
            {
                Object BadBB = Resources.Load("BadBB");
                Instantiate(BadBB);
            }
            else if(ran>=20 && ran<23)
            {
                Object BadB = Resources.Load("BadB");
                Instantiate(BadB);
            }
            else if(ran>=23 && ran<27)
            {
                Object Monkey = Resources.Load("Monkey"); 
                Instantiate(Monkey);
            }
            else if(ran>=27 && ran<31)
            {
                Object BadFly = Resources.Load("BadFly"); 
                Instantiate(BadFly);
            }
					
        }
    }

    void cameraspeed()
    {
        if(GameControl.Gametime > cameraSp)
        {
            // Example: 0.015 becomes 0.0165 after 5 seconds and 0.018 after 10.
            cameraupspeed += 0.0015f;
            cameraSp+=5;
            Debug.Log(cameraupspeed);
        }
    }

    void difficult()
    {
        if(level>=10&&level<30)
        {
            totalw=27;
        }
        if(level>=30)
        {
            totalw=31;
        }        
    }




}
