// The host's part, which Unity would do: it builds the scenes and prefabs of shared/scenes.md in code, with the real
// components from src/, loads "index" first, turns typed commands into taps, keys and clicks, runs the frames and shows
// the screen as text. Art and sound are blank placeholders that are only named.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public static readonly string[] Skins = { "Bird", "Green", "Eagle", "Block", "Gold", "Fire", "Fon", "Blue", "Ghost" };
    static Dictionary<string, (GameObject owner, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();
    static bool ready;

    public static void Main()
    {
        Setup();
        SceneManager.LoadScene("index");
        Console.Write(Screen());
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            Command(line);
            Console.Write(Screen());
        }
    }

    /// <summary>
    /// Registers the prefabs, the art and both scenes with the engine.
    /// </summary>
    public static void Setup()
    {
        if (ready)
        {
            return;
        }
        ready = true;
        foreach (string skin in Skins)
        {
            Sprite sprite = new Sprite { name = skin };
            Engine.AddResource("CH/" + skin, sprite);
            Engine.AddResource("Animator/" + skin, new RuntimeAnimatorController { name = skin });
            GameObject dead = Make("Dead" + skin, 0, 0);
            dead.AddComponent<SpriteRenderer>().sprite = sprite;
            dead.AddComponent<Rigidbody2D>();
            Box(dead, 0.5f, 0.5f);
            dead.AddComponent<BridDead>();
            Engine.AddResource("Dead/" + skin, dead);
        }
        Engine.AddResource("MusicON", new Sprite { name = "MusicON" });
        Engine.AddResource("MusicOFF", new Sprite { name = "MusicOFF" });
        GameObject upPoint = Make("UpPoint", 0, 0, null, "UpPoint");
        Box(upPoint, 6, 0.2f);
        Engine.AddResource("UpPoint", upPoint);
        for (int i = 1; i <= 16; i++)
        {
            GameObject wood = Branch("Wood" + i, i % 2 == 1 ? 1.6f : -1.6f);
            if (i <= 12)
            {
                wood.AddComponent<Wood>();
            }
            else
            {
                wood.AddComponent<NestWood>();
            }
            Engine.AddResource("Wood/Wood" + i, wood);
        }
        foreach (string name in new[] { "BadBB", "BadB" })
        {
            GameObject enemy = Sprited(name, 0, 0, null, "dead");
            Box(enemy, 0.6f, 0.6f);
            enemy.AddComponent<BridB>();
            Engine.AddResource(name, enemy);
        }
        GameObject monkey = Sprited("Monkey", 0, 0, null, "dead");
        Box(monkey, 0.6f, 0.8f);
        monkey.AddComponent<MonkeyControl>();
        Animator throwing = monkey.AddComponent<Animator>();
        throwing.enabled = false;
        throwing.runtimeAnimatorController = Controller("Throw", 0.3f, "MakeBanana", 0.5f, "stopplay");
        Engine.AddResource("Monkey", monkey);
        GameObject banana = Sprited("Banana", 0, 0, null, "dead");
        banana.AddComponent<Rigidbody2D>();
        Box(banana, 0.3f, 0.3f);
        banana.AddComponent<Banana>();
        Engine.AddResource("Banana", banana);
        GameObject badFly = Branch("BadFly", 1.6f);
        badFly.transform.rotation = Quaternion.Euler(0, 180, 0);
        badFly.AddComponent<BadFlyWood>();
        GameObject flyer = Sprited("BadFlyBird", 1.9f, 0.4f, badFly.transform, "dead");
        flyer.AddComponent<Animator>();
        flyer.AddComponent<Rigidbody2D>().gravityScale = 0;
        Box(flyer, 0.5f, 0.5f);
        flyer.AddComponent<BadFlyBird>();
        Engine.AddResource("BadFly", badFly);
        for (int i = 1; i <= 3; i++)
        {
            GameObject cloud = Sprited("cloud" + i, 0, 0, null, "Untagged");
            Box(cloud, 1, 0.5f);
            Engine.AddResource("Cloud/cloud" + i, cloud);
        }
        Engine.AddScene("index", BuildIndex);
        Engine.AddScene("play", BuildPlay);
    }

    static void BuildIndex()
    {
        buttons.Clear();
        AudioSource buttonAudio = ButtonAudio();
        GameObject bird = Make("IndexBird", 0, -3.5f);
        SpriteRenderer birdSprite = bird.AddComponent<SpriteRenderer>();
        Animator birdAnimator = bird.AddComponent<Animator>();
        bird.AddComponent<Rigidbody2D>();
        bird.AddComponent<IndexBrid>();
        IndexControl index = Make("Index", 0, 0).AddComponent<IndexControl>();
        index.MyScore = Label("BestScore", 0, 3, "", null);
        index.mysp = birdSprite;
        index.myam = birdAnimator;
        MusicButton music = Picture("Music", -2, 4, null).AddComponent<MusicButton>();
        music.button = buttonAudio;
        Button(music.gameObject, music.MusicControl);
        OpenBirdBox open = Picture("Skins", 2, 4, null).AddComponent<OpenBirdBox>();
        open.BirdBox = Make("BirdBox", 0, 0);
        open.Message = Label("Message", 0, 2, "Choose\nYour Skin", open.BirdBox.transform);
        Button(open.gameObject, open.Open);
        Button(Picture("Close", 2, 3, open.BirdBox.transform), open.Close);
        for (int i = 0; i < Skins.Length; i++)
        {
            ChooseSkin choose = Picture(Skins[i], i % 3 - 1, 1 - i / 3, open.BirdBox.transform).AddComponent<ChooseSkin>();
            choose.Birdbox = open.BirdBox;
            choose.Message = open.Message;
            choose.mysp = birdSprite;
            choose.myam = birdAnimator;
            choose.getnew = Picture("New", i % 3 - 1, 1.3f - i / 3, choose.transform);
            choose.getnew.SetActive(false);
            Button(choose.gameObject, choose.ChooseMySkin);
        }
        open.BirdBox.SetActive(false);
        SceneControl play = Picture("Play", 0, -1, null).AddComponent<SceneControl>();
        play.zhazao = Overlay("ZhazaoPlay", "Go_PlayZhazao");
        Button(play.gameObject, play.Go_Play);
        Overlay("Zhazao", "closezhazao");
    }

    static void BuildPlay()
    {
        buttons.Clear();
        ButtonAudio();
        GameObject camera = Make("Main Camera", 0, 0);
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        CameraControl climb = camera.AddComponent<CameraControl>();
        GameObject bottom = Make("Bottom", 0, -6.5f, camera.transform, "dead");
        Box(bottom, 8, 1);
        bottom.AddComponent<Rigidbody2D>().gravityScale = 0;
        bottom.AddComponent<DestroyObject>();
        GameObject bird = Make("Bird", 0, -1);
        bird.AddComponent<SpriteRenderer>();
        bird.AddComponent<Animator>();
        bird.AddComponent<Rigidbody2D>().gravityScale = 0;
        Box(bird, 0.5f, 0.5f);
        CH_Control player = bird.AddComponent<CH_Control>();
        climb.target = bird;
        player.Point = Label("Score", 0, 4, "0", null);
        player.clip = new AudioClip { name = "fly" };
        player.bdead = new AudioClip { name = "dead" };
        GameControl game = Make("GameControl", 0, 0).AddComponent<GameControl>();
        game.Score = player.Point.gameObject;
        game.GameOverText = Make("GameOver", 0, 0);
        game.ThisScore = Label("ThisScore", 0, 2, "", game.GameOverText.transform);
        game.MyScore = game.ThisScore.gameObject.AddComponent<Animator>();
        game.Best = Picture("Best", 1, 2, game.GameOverText.transform);
        game.Best.SetActive(false);
        game.GetNew = Picture("GetNew", -1, 2, game.GameOverText.transform);
        game.GetNew.SetActive(false);
        SceneControl restart = Picture("Restart", -1, 0, game.GameOverText.transform).AddComponent<SceneControl>();
        restart.zhazao = Overlay("ZhazaoReStart", "Go_ReStartZhazao");
        Button(restart.gameObject, restart.Go_ReStart);
        SceneControl home = Picture("Home", 1, 0, game.GameOverText.transform).AddComponent<SceneControl>();
        home.zhazao = Overlay("ZhazaoIndex", "Go_IndexZhazao");
        Button(home.gameObject, home.Go_Index);
        game.GameOverText.SetActive(false);
        Overlay("Zhazao", "closezhazao");
        Make("Ads", 0, 0).AddComponent<GoAds>();
    }

    static GameObject Make(string name, float x, float y, Transform parent = null, string tag = "Untagged")
    {
        GameObject obj = new GameObject(name);
        obj.tag = tag;
        obj.transform.parent = parent;
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    static GameObject Sprited(string name, float x, float y, Transform parent, string tag)
    {
        GameObject obj = Make(name, x, y, parent, tag);
        obj.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return obj;
    }

    static GameObject Branch(string name, float x)
    {
        GameObject wood = Sprited(name, x, 0, null, "dead");
        Box(wood, 2.4f, 0.4f);
        return wood;
    }

    static void Box(GameObject obj, float width, float height)
    {
        obj.AddComponent<Collider2D>().size = new Vector2(width, height);
    }

    static Text Label(string name, float x, float y, string text, Transform parent)
    {
        Text label = Make(name, x, y, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Picture(string name, float x, float y, Transform parent)
    {
        GameObject obj = Make(name, x, y, parent);
        obj.AddComponent<Image>();
        return obj;
    }

    static AudioSource ButtonAudio()
    {
        AudioSource audio = Make("ButtonAudio", 0, 0).AddComponent<AudioSource>();
        audio.clip = new AudioClip { name = "button" };
        return audio;
    }

    /// <summary>
    /// Events as pairs of a time and a method name.
    /// </summary>
    static RuntimeAnimatorController Controller(string name, params object[] events)
    {
        RuntimeAnimatorController controller = new RuntimeAnimatorController { name = name };
        for (int i = 0; i < events.Length; i += 2)
        {
            controller.events.Add(new AnimationEvent { time = (float)events[i], functionName = (string)events[i + 1] });
        }
        return controller;
    }

    /// <summary>
    /// A transition overlay whose animation calls the method at 0.5 s: a closing one is active, with ZhazaoClose; a
    /// scene-loading one is inactive, with SceneControl.
    /// </summary>
    static GameObject Overlay(string name, string method)
    {
        GameObject overlay = Picture(name, 0, 0, null);
        bool closing = method == "closezhazao";
        if (closing)
        {
            overlay.AddComponent<ZhazaoClose>();
        }
        else
        {
            overlay.AddComponent<SceneControl>();
        }
        overlay.AddComponent<Animator>().runtimeAnimatorController = Controller(name, 0.5f, method);
        overlay.SetActive(closing);
        return overlay;
    }

    static void Button(GameObject owner, Action click)
    {
        buttons[owner.name] = (owner, click);
    }

    /// <summary>
    /// tap, key NAME, click NAME or wait SECONDS; anything else prints the commands.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        KeyCode key;
        float seconds;
        if (words.Length == 1 && words[0] == "tap")
        {
            Engine.PressMouse();
            Engine.Frame();
        }
        else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(argument, out key) && Enum.IsDefined(key))
        {
            Engine.PressKey(key);
            Engine.Frame();
        }
        else if (words.Length == 2 && words[0] == "click")
        {
            Click(argument);
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            for (int frame = 0; frame < Math.Round(seconds * Application.targetFrameRate) && !Engine.quitRequested; frame++)
            {
                Engine.Frame();
            }
        }
        else
        {
            Console.WriteLine("commands: tap | key NAME (Space, Escape, Home) | click NAME | wait SECONDS");
        }
    }

    /// <summary>
    /// Calls the button method of the object, when the object is active in the hierarchy, then runs one frame.
    /// </summary>
    public static void Click(string name)
    {
        (GameObject owner, Action click) button;
        if (buttons.TryGetValue(name, out button) && button.owner != null && button.owner.activeInHierarchy)
        {
            button.click();
            Engine.Frame();
        }
        else
        {
            Console.WriteLine("no button " + name + " on screen");
        }
    }

    /// <summary>
    /// The scene's name, then each object active in the hierarchy with a Text, an Image or a SpriteRenderer.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + "\n");
        foreach (GameObject obj in Engine.objects)
        {
            Text text = obj.GetComponent<Text>();
            Image image = obj.GetComponent<Image>();
            SpriteRenderer sprite = obj.GetComponent<SpriteRenderer>();
            if (!obj.activeInHierarchy || (text == null && image == null && sprite == null))
            {
                continue;
            }
            string shown = text != null ? "\"" + text.text.Replace("\n", "\\n") + "\""
                : image != null ? SpriteName(image.sprite) + (image.color.r < 255 ? " (grey)" : "")
                : SpriteName(sprite.sprite);
            Vector3 position = obj.transform.position;
            screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.00}, {2:0.00}) {3}", obj.name, position.x, position.y, shown));
        }
        return screen.ToString();
    }

    static string SpriteName(Sprite sprite)
    {
        return sprite == null ? "-" : sprite.name;
    }
}
