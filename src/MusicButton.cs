/*
 * Shows the music on or off sprite based on the Music preference, which defaults to ON.
 * MusicControl toggles that preference and saves it after each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicButton : MonoBehaviour
{
    public Sprite OnSp;
    public Sprite OffSp;

    public AudioSource button;

    void Start()
    {
        // These loads replace any sprites assigned in the Inspector.
        OnSp = Resources.Load("MusicON", typeof(Sprite)) as Sprite;
        OffSp = Resources.Load("MusicOFF", typeof(Sprite)) as Sprite;

        // Writing the value back means the key exists from now on. A stored value other than ON or
        // OFF leaves the sprite unchanged and saves nothing.
        if (PlayerPrefs.GetString("Music", "ON") == "ON")
        {
            gameObject.GetComponent<Image>().sprite = OnSp;

            PlayerPrefs.SetString("Music","ON");
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetString("Music", "ON") == "OFF")
        {
            gameObject.GetComponent<Image>().sprite = OffSp;

            PlayerPrefs.SetString("Music", "OFF");
            PlayerPrefs.Save();
        }
    }

    public void MusicControl()
    {
        if (PlayerPrefs.GetString("Music", "ON") == "ON")
        {
            //關聲音
            gameObject.GetComponent<Image>().sprite = OffSp;

            PlayerPrefs.SetString("Music", "OFF");
            PlayerPrefs.Save();
            Debug.Log("關聲音");

        }
        else if (PlayerPrefs.GetString("Music", "ON") == "OFF")
        {
            //開聲音
            button.Play();
            gameObject.GetComponent<Image>().sprite = OnSp;

            PlayerPrefs.SetString("Music", "ON");
            PlayerPrefs.Save();
            Debug.Log("開聲音");

        }
    }
}
