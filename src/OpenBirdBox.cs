/*
 * Opens and closes the skin panel, playing the click sound when "Music" is ON, which is the
 * default. Open acts only if the panel is hidden. Close also restores the prompt text that
 * ChooseSkin replaces.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenBirdBox : MonoBehaviour {

	public GameObject BirdBox;
    public Text Message;
    public AudioSource button;
    void Awake()
    {
        button = GameObject.Find("ButtonAudio").GetComponent<AudioSource>();
    }
    public void Open()
    {
        if(!BirdBox.activeSelf)
            {                
                if(PlayerPrefs.GetString("Music","ON")=="ON")
                {
                    button.Play();
                }               
                BirdBox.SetActive(true);
            }
    }

    public void Close()
    {
        if(PlayerPrefs.GetString("Music","ON")=="ON")
            {
                button.Play();
            }
            BirdBox.SetActive(false);              
            Message.text ="Choose\nYour Skin";
    }   
}
