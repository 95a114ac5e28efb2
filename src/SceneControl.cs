/*
 * Each Go_ method plays the click sound when the Music preference is ON and activates zhazao. Its
 * matching Zhazao method changes the scene: it loads play or index asynchronously, or reloads the
 * active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneControl : MonoBehaviour {
    public GameObject zhazao;
    public AudioSource button;

    private void Awake()
    {
        // Throws if no object named ButtonAudio exists or if it has no AudioSource.
        button = GameObject.Find("ButtonAudio").GetComponent<AudioSource>();
    }

    public void Go_Play()
    {
        if (PlayerPrefs.GetString("Music", "ON") == "ON")
        {
            button.Play();
        }
        zhazao.SetActive(true);
    }

    public void Go_PlayZhazao()
    {
        SceneManager.LoadSceneAsync("play");
    }

    public void Go_Index()
    {
        if (PlayerPrefs.GetString("Music", "ON") == "ON")
        {
            button.Play();
        }
        zhazao.SetActive(true);
    }

    public void Go_IndexZhazao()
    {
        SceneManager.LoadSceneAsync("index");
    }

    public void Go_ReStart()
    {
        if (PlayerPrefs.GetString("Music", "ON") == "ON")
        {
            button.Play();
        }
        zhazao.SetActive(true);
    }

    public void Go_ReStartZhazao()
    {
        // Reloads by name and synchronously, unlike the other two loads.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

}
