/*
 * Holds the static run flags that other scripts share. Playing is set by the first tap in
 * CH_Control, and GameOver is set on death. Gametime counts play time for CameraControl's speed
 * ramp. On GameOver, Dead waits one second, then shows the score, saves a new best, unlocks any
 * skins earned and shows the game-over UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameControl : MonoBehaviour {

    public static bool Playing;
    public static bool GameOver;
    public GameObject Score;

    public GameObject GameOverText;
    public Animator MyScore;
    public GameObject Best;
    public Text ThisScore;
    public static float Gametime;
    public GameObject GetNew;
    void Awake()
    {
        Gametime = 0f;
        Application.targetFrameRate = 60;
        MyScore.enabled = false;
        Playing = false;
        GameOver = false;

    }
    void Update()
    {
        if(Playing)
        {
            // Time only accumulates while Playing, so time before the first tap and after death is
            // not counted.
            Gametime += Time.deltaTime;
        }
        if(GameOver)
        {
            StartCoroutine(Dead());
        }
    
    }


    IEnumerator Dead()
    { 
        yield return new WaitForSeconds(1f );   
        ThisScore.text = CH_Control.MyPoint.ToString();
        // "MyScore" holds the best score, which the title screen displays.
        if(CH_Control.MyPoint > PlayerPrefs.GetInt("MyScore",0))
        {
            Best.SetActive(true);
            PlayerPrefs.SetInt("MyScore",CH_Control.MyPoint);
            PlayerPrefs.Save();
        }

        GetNewSkin();

        Score.SetActive(false);
        GameOverText.SetActive(true);
        MyScore.enabled = true;
        // Clearing the flag here lets Update stop starting Dead.
        GameOver = false;
    }

    /// <summary>
    /// Each check is independent, so one run can unlock several skins. For example, score 52
    /// unlocks Green, Eagle and Block if not owned. The Fly checks use the saved total, which
    /// CH_Control updates before GameOver is set.
    /// </summary>
    void GetNewSkin()
    {

        if(CH_Control.MyPoint>=15 && PlayerPrefs.GetString("Green")!="Yes")
        {
            PlayerPrefs.SetString("Green","Yes");
            // The "Get" flag is what ChooseSkin shows as a new badge and clears once the skin is
            // chosen.
            PlayerPrefs.SetString("GetGreen","Yes");
            PlayerPrefs.Save();
            GetNew.SetActive(true);
        }
        if(CH_Control.MyPoint>=30 && PlayerPrefs.GetString("Eagle")!="Yes")
        {
            PlayerPrefs.SetString("Eagle","Yes");
            PlayerPrefs.SetString("GetEagle","Yes");
            PlayerPrefs.Save();
            GetNew.SetActive(true);
        }
        if(CH_Control.MyPoint>=50 && PlayerPrefs.GetString("Block")!="Yes")
        {
            PlayerPrefs.SetString("Block","Yes");
            PlayerPrefs.SetString("GetBlock","Yes");
            PlayerPrefs.Save();
            GetNew.SetActive(true);
        }
        if(CH_Control.MyPoint>=70 && PlayerPrefs.GetString("Gold")!="Yes")
        {
            PlayerPrefs.SetString("Gold","Yes");
            PlayerPrefs.SetString("GetGold","Yes");
            PlayerPrefs.Save();
            GetNew.SetActive(true);
        }
        if(CH_Control.MyPoint>=100 && PlayerPrefs.GetString("Fire")!="Yes")
        {
            PlayerPrefs.SetString("Fire","Yes");
            PlayerPrefs.SetString("GetFire","Yes");
            PlayerPrefs.Save();
            GetNew.SetActive(true);
        }
        if(PlayerPrefs.GetInt("Fly",0)>=600 && PlayerPrefs.GetString("Fon")!="Yes")
        {
            PlayerPrefs.SetString("Fon","Yes");
            PlayerPrefs.SetString("GetFon","Yes");
            PlayerPrefs.Save();
            GetNew.SetActive(true);
        }
                if(PlayerPrefs.GetInt("Fly",0)>=888 && PlayerPrefs.GetString("Blue")!="Yes")
        {
            PlayerPrefs.SetString("Blue","Yes");
            PlayerPrefs.SetString("GetBlue","Yes");
            PlayerPrefs.Save();
            GetNew.SetActive(true);
        }
                if(PlayerPrefs.GetInt("Fly",0)>=1900 && PlayerPrefs.GetString("Ghost")!="Yes")
        {
            PlayerPrefs.SetString("Ghost","Yes");
            PlayerPrefs.SetString("GetGhost","Yes");
            PlayerPrefs.Save();
            GetNew.SetActive(true);
        }
    }

}
