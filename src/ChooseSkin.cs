/*
 * Handles one skin button whose GameObject name is the skin key. The pref value "Yes" means
 * unlocked, and "Get" plus the key set to "Yes" marks a new unlock and shows the getnew badge.
 * Start greys out locked buttons. ChooseMySkin plays the click and, for a locked skin, shows how
 * to unlock it. For an unlocked skin it saves the key as "MyBird", closes the box, refreshes the
 * preview sprite and animator, and clears the new flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseSkin : MonoBehaviour {

	public GameObject Birdbox;
    public string Target;
    public Text Message;
    public SpriteRenderer mysp;
    public Animator myam;
    public GameObject getnew;
    public AudioSource button;
    public void Awake()
    {
        button = GameObject.Find("ButtonAudio").GetComponent<AudioSource>();

        Target = gameObject.name;
        if(PlayerPrefs.GetString("Get"+Target)=="Yes")
        {
            getnew.SetActive(true);
        }
    }

    public void Start()
    {
        if(PlayerPrefs.GetString(Target)!="Yes")
        {
            gameObject.GetComponent<Image>().color = new Color32(90,90,90,255);
        }
        
    }

    public void ChooseMySkin()
    {
        if(PlayerPrefs.GetString("Music","ON")=="ON")
        {
            button.Play();
        }


        // Only an empty value shows the requirement text, and a value other than empty or "Yes"
        // does nothing.
        if(PlayerPrefs.GetString(Target)==string.Empty)
        {
            if(Target=="Green")
            {
                // These thresholds match GameControl.GetNewSkin: score 15/30/50/70/100, and saved
                // Fly totals 600/888/1900.
                Message.text ="Score <size=22>▶</size> <color=#FF4949FF>15</color>\ncan get this skin";                
            }
            else if(Target=="Eagle")
            {
                Message.text ="Score <size=22>▶</size> <color=#FF4949FF>30</color>\ncan get this skin";                
            }
            else if(Target=="Block")
            {
                Message.text ="Score <size=22>▶</size> <color=#FF4949FF>50</color>\ncan get this skin";                
            }
            else if(Target=="Gold")
            {
                Message.text ="Score <size=22>▶</size> <color=#FF4949FF>70</color>\ncan get this skin";                
            }
            else if(Target=="Fire")
            {
                Message.text ="Score <size=22>▶</size> <color=#FF4949FF>100</color>\ncan get this skin";                
            }
            else if(Target=="Fon")
            {
                // The text shows progress, for example "250/600" after 250 saved taps.
                Message.text ="Tap to Fly   <color=#FF4949FF>"+PlayerPrefs.GetInt("Fly",0)+"</color>/600\ncan get this skin";                
            }
            else if(Target=="Ghost")
            {
                Message.text ="Tap to Fly   <color=#FF4949FF>"+PlayerPrefs.GetInt("Fly",0)+"</color>/1900\ncan get this skin";                
            }
            else if(Target=="Blue")
            {
                Message.text ="Tap to Fly   <color=#FF4949FF>"+PlayerPrefs.GetInt("Fly",0)+"</color>/888\ncan get this skin";               
            }        
        }
        else if(PlayerPrefs.GetString(Target)=="Yes")
        {			
            PlayerPrefs.SetString("MyBird",Target);

		    Birdbox.SetActive(false);
            Message.text ="Choose\nYour Skin";
		
			// The sprite and animator are reloaded from the "MyBird" value just written.
			mysp.sprite = Resources.Load("CH/"+PlayerPrefs.GetString("MyBird","Bird"), typeof(Sprite)) as Sprite;
        	myam.runtimeAnimatorController = Resources.Load("Animator/"+PlayerPrefs.GetString("MyBird","Bird"), typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
            if(PlayerPrefs.GetString("Get"+Target)=="Yes")
                {
                    PlayerPrefs.SetString("Get"+Target,string.Empty);
                }
            PlayerPrefs.Save();
        }   
    }



}
