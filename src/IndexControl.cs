/*
 * Sets up the title screen. It marks the default "Bird" skin unlocked, shows the best score, loads
 * the chosen skin's animator and sprite, and quits on Escape or Home.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class IndexControl : MonoBehaviour {

	public Text MyScore;
    public SpriteRenderer mysp;
    public Animator myam;

    void Awake()
    {
        // The default skin must read "Yes", so ChooseSkin treats it as unlocked.
        if(PlayerPrefs.GetString("Bird")!="Yes")
        {
            PlayerPrefs.SetString("Bird","Yes");
            PlayerPrefs.Save();
        }


        Application.targetFrameRate = 60;
        MyScore.text =PlayerPrefs.GetInt("MyScore",0).ToString();
        // The "MyBird" default of "Bird" means a first run loads the default skin's resources.
        myam.runtimeAnimatorController = Resources.Load("Animator/"+PlayerPrefs.GetString("MyBird","Bird"), typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
    }


	void Start () {
        
        mysp.sprite = Resources.Load("CH/"+PlayerPrefs.GetString("MyBird","Bird"), typeof(Sprite)) as Sprite;
        if(PlayerPrefs.GetString("Bird")==string.Empty)
        {
        
        DateTime now = DateTime.Now;
    
        string year = now.Year.ToString();
        year = year.Substring(2,2);

        string month = now.Month.ToString();
        if(month.Length == 1)
        {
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

        // This builds the same yyMMddHHmm number as CH_Control.ShowAds.
        long adstime = long.Parse(year+month+day+hour+min);

        PlayerPrefs.SetString("MyBird","Bird");
        PlayerPrefs.SetString("Bird","Yes");
        // This saves the stamp that ShowAds compares against.
        PlayerPrefs.SetString("LastAdstime",adstime.ToString());
        PlayerPrefs.Save();
        }
        
	}

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home))
        {
        Application.Quit();
        }
	}
}
