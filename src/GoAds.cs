using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows an ad once CH_Control.ShowAds sets isSHOW, and saves its time as "LastAdstime".
/// </summary>
public class GoAds : MonoBehaviour {

    public static bool isSHOW;

	// Update is called once per frame
	void Update () {
        if(isSHOW)
        {
            Advertisement.Show();
            // Stored as a string: a yyMMddHHmm value is too large for PlayerPrefs.SetInt.
            PlayerPrefs.SetString("LastAdstime", CH_Control.adstime.ToString());
            PlayerPrefs.Save();
            isSHOW = false;
        }
	}
}
