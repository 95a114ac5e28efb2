/*
 * Drives the game through xUnit facts. Each fact builds a scene, feeds it text commands such as
 * "click", "tap", "key" and "wait", then checks objects, texts, the lines written to the console
 * and the saved PlayerPrefs. Play, the shared base, gives each fact fresh state in its
 * constructor. Its helpers wrap loading, finding, spawning, scoring and dying, most of them
 * followed by a short wait so the game can react. Parallel runs are turned off because Engine,
 * Game, Input, PlayerPrefs and the console redirection are static state that every fact shares.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example does: its scenes, its commands, clean PlayerPrefs in a file of the tests' own.
/// </summary>
public abstract class Play
{
    /// <summary>
    /// Collects everything written to the console during one fact; Count searches it for the sound
    /// and ad lines.
    /// </summary>
    protected StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each fact, so this runs before every one. Order matters
    /// here: the path must be set before anything saves. DeleteAll also leaves an empty store in
    /// memory, and Values only reads the file while the store is null, so a file left by an earlier
    /// run is never read back.
    /// </summary>
    protected Play()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "bird-tests-playerprefs.txt"));
        PlayerPrefs.DeleteAll();
        // Clears static flags that a previous fact may have left set.
        GoAds.isSHOW = false;
        Engine.quitRequested = false;
        // Redirected before Setup, so anything Setup writes is captured too.
        Console.SetOut(output);
        Game.Setup();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Run("wait 0.05");
    }

    protected static void Run(string command)
    {
        Game.Command(command);
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>
    /// Fails with an exception if no object has that name, since Find then returns null.
    /// </summary>
    protected static string TextOf(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// A level object placed as CameraControl places it, at the given level height.
    /// </summary>
    protected static GameObject Spawn(string prefab, float levelhigh)
    {
        // Set before Instantiate because the new object takes this static height for its
        // placement, so Spawn("Wood/Wood1", 20) puts the wood near y 20.
        CameraControl.levelhigh = levelhigh;
        GameObject obj = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab));
        Run("wait 0.05");
        return obj;
    }

    /// <summary>
    /// Drops an UpPoint on the bird, as if it flew through one.
    /// </summary>
    protected static void Score()
    {
        UnityEngine.Object.Instantiate(Resources.Load("UpPoint"), Find("Bird").transform.position, Quaternion.Euler(0, 0, 0));
        Run("wait 0.05");
    }

    /// <summary>
    /// Puts the bird on Bottom, which is tagged "dead".
    /// </summary>
    protected static void Die()
    {
        Find("Bird").transform.position = Find("Bottom").transform.position;
        Run("wait 0.05");
    }

    protected static Transform ChildOf(Transform parent)
    {
        // Single throws unless exactly one object has this parent, so it also checks that the
        // parent has a single child.
        return Engine.objects.Single(o => o.transform.parent == parent).transform;
    }

    protected int Count(string text)
    {
        // Splitting on the text gives one more piece than it has occurrences: "x[ad]y[ad]" splits
        // into three pieces, so the count is 2.
        return output.ToString().Split(text).Length - 1;
    }
}

public class Jobs : Play
{
    [Fact]
    public void Job01_MenuShowsBestScoreAndSkinAndPacesTheBird()
    {
        // Stored before the menu loads, so the menu shows them from its start.
        PlayerPrefs.SetInt("MyScore", 42);
        PlayerPrefs.SetString("MyBird", "Gold");
        Load("index");
        GameObject bird = Find("IndexBird");
        Assert.Equal("42", TextOf("BestScore"));
        Assert.Equal("Gold", bird.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Gold", bird.GetComponent<Animator>().runtimeAnimatorController.name);
        IndexBrid pacing = bird.GetComponent<IndexBrid>();
        int hops = 0;
        float lastTimer = 0;
        bool turned = false;
        // 600 frames give the bird time for several hops and at least one turn while it is held
        // inside the bounds below.
        for (int frame = 0; frame < 600; frame++)
        {
            Engine.Frame();
            Assert.InRange(bird.transform.position.x, -2.45f, 2.45f);
            Assert.True(bird.transform.position.y >= -3.5f);
            Assert.InRange(pacing.flytimer, 0.5f, 1.8f);
            // A hop is counted each time the timer drops below its value from the frame before,
            // which means it was reset.
            hops += pacing.timer < lastTimer ? 1 : 0;
            lastTimer = pacing.timer;
            // A turn is seen as a y rotation of exactly 180.
            turned |= bird.transform.localRotation.eulerAngles.y == 180;
        }
        Assert.True(hops >= 5);
        Assert.True(turned);
    }

    [Fact]
    public void Job02_EscapeOrHomeQuitsAndTheExampleEnds()
    {
        // Game.Main reads these lines as commands. The click after Escape must never be acted on,
        // so the output never names ZhazaoPlay.
        Console.SetIn(new StringReader("key Escape\nclick Play\n"));
        Game.Main();
        Assert.True(Engine.quitRequested);
        Assert.DoesNotContain("ZhazaoPlay", output.ToString());
        // Cleared, so the Home key is shown to set the flag on its own.
        Engine.quitRequested = false;
        Run("key Home");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void Job03_MusicSwitchesOffAndOn()
    {
        Load("index");
        Run("click Music");
        Assert.Equal("OFF", PlayerPrefs.GetString("Music"));
        Assert.Equal("MusicOFF", Find("Music").GetComponent<Image>().sprite.name);
        // Switching off makes no button sound; switching back on makes exactly one.
        Assert.Equal(0, Count("[sound] button"));
        Run("click Music");
        Assert.Equal("ON", PlayerPrefs.GetString("Music"));
        Assert.Equal("MusicON", Find("Music").GetComponent<Image>().sprite.name);
        Assert.Equal(1, Count("[sound] button"));
    }

    [Fact]
    public void Job04_SkinsBoxShowsHintsAndChoosesUnlockedSkins()
    {
        PlayerPrefs.SetString("Green", "Yes");
        PlayerPrefs.SetString("GetGreen", "Yes");
        Load("index");
        Run("click Skins");
        // The second click leaves the box open and adds no second button sound.
        Run("click Skins");
        Assert.True(Find("BirdBox").activeSelf);
        Assert.Equal(1, Count("[sound] button"));
        // A locked skin is expected tinted with red 90 and an unlocked one at full white. Green's
        // only child is expected active while GetGreen is set.
        Assert.Equal(90, Find("Eagle").GetComponent<Image>().color.r);
        Assert.Equal(255, Find("Green").GetComponent<Image>().color.r);
        Assert.True(ChildOf(Find("Green").transform).gameObject.activeSelf);
        Run("click Eagle");
        // A locked skin's hint carries its score, 30, between markup tags.
        Assert.Contains(">30<", TextOf("Message"));
        Run("click Green");
        // Choosing an unlocked skin saves it, repaints the menu bird, closes the box and clears
        // that skin's Get flag.
        Assert.Equal("Green", PlayerPrefs.GetString("MyBird"));
        Assert.Equal("Green", Find("IndexBird").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(Find("BirdBox"));
        Assert.Equal("", PlayerPrefs.GetString("GetGreen"));
        Run("click Skins");
        Assert.Equal("Choose\nYour Skin", TextOf("Message"));
        // The hint from Fon must not outlast Close: reopening the box shows the default message
        // again.
        Run("click Fon");
        Run("click Close");
        Assert.Null(Find("BirdBox"));
        Run("click Skins");
        Assert.Equal("Choose\nYour Skin", TextOf("Message"));
    }

    [Fact]
    public void Job05_ScenesChangeBehindTheirOverlays()
    {
        Load("index");
        Assert.NotNull(Find("Zhazao"));
        // Each Zhazao overlay is expected gone after half a second.
        Run("wait 0.5");
        Assert.Null(Find("Zhazao"));
        Run("click Play");
        Assert.NotNull(Find("ZhazaoPlay"));
        Run("wait 0.5");
        Assert.Equal("play", SceneManager.GetActiveScene().name);
        Assert.NotNull(Find("Zhazao"));
        Run("wait 0.5");
        Assert.Null(Find("Zhazao"));
        Die();
        // 1.1 seconds, because the results come up between 0.5 and 1.1 seconds after a death (see
        // Job11).
        Run("wait 1.1");
        Run("click Restart");
        Assert.NotNull(Find("ZhazaoReStart"));
        Run("wait 0.5");
        Assert.NotNull(Find("Bird"));
        Assert.Equal("play", SceneManager.GetActiveScene().name);
        Die();
        Run("wait 1.1");
        Run("click Home");
        Run("wait 0.5");
        Assert.Equal("index", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Job06_TapsStartTheRunKickAndSwingTheBird()
    {
        Load("play");
        Run("wait 0.5");
        GameObject bird = Find("Bird");
        Assert.False(GameControl.Playing);
        // Before the first tap the bird rests at (0, -1), the camera sits at 0 and the run has not
        // started.
        Assert.Equal(-1f, bird.transform.position.y);
        Assert.Equal(0f, bird.transform.position.x);
        Assert.Equal(0f, Find("Main Camera").transform.position.y);
        Run("tap");
        Assert.True(GameControl.Playing);
        Assert.Equal(1f, bird.GetComponent<Rigidbody2D>().gravityScale);
        Assert.True(bird.GetComponent<Animator>().enabled);
        Assert.Equal(1, Count("[sound] fly"));
        Assert.Equal(0f, bird.transform.localRotation.eulerAngles.y);
        // The first tap sends the bird up and to the right. The second flips it to -180 and sends
        // it left.
        Run("wait 0.1");
        Assert.True(bird.transform.position.y > -1f);
        float x = bird.transform.position.x;
        Assert.True(x > 0);
        Run("tap");
        Run("wait 0.1");
        Assert.Equal(-180f, bird.transform.localRotation.eulerAngles.y);
        Assert.True(bird.transform.position.x < x);
    }

    [Fact]
    public void Job07_EachLevelDropsAnUpPointThatScoresOnce()
    {
        Load("play");
        float height = 20;
        // Heights go 30, 40, 50, 60, 70, since height += 10 runs before each spawn.
        foreach (string prefab in new[] { "Wood/Wood1", "Wood/Wood13", "BadBB", "Monkey", "BadFly" })
        {
            GameObject level = Spawn(prefab, height += 10);
            // Each level must leave an UpPoint at its own y.
            Assert.Contains(Engine.objects, o => o.name == "UpPoint(Clone)" && o.transform.position.y == level.transform.position.y);
        }
        GameObject upPoint = Find("UpPoint(Clone)");
        Find("Bird").transform.position = upPoint.transform.position;
        Run("wait 0.1");
        Assert.Equal("1", TextOf("Score"));
        // Uses == rather than Assert.Null: Assert.Null checks only the reference, and the variable
        // still holds one.
        Assert.True(upPoint == null);
        // The second wait shows that the point scores only once.
        Run("wait 0.1");
        Assert.Equal("1", TextOf("Score"));
    }

    [Fact]
    public void Job08_CameraClimbsFollowsAndPlacesLevels()
    {
        Load("play");
        Run("tap");
        Run("wait 1");
        Transform camera = Find("Main Camera").transform;
        CameraControl climb = camera.GetComponent<CameraControl>();
        Assert.True(camera.position.y >= 0.85f);
        // Expected formula for levelhigh: level 2 gives 7.2 + 4.5 = 11.7 and level 3 gives 16.2,
        // compared to three decimals.
        Assert.Equal(7.2f + 4.5f * (climb.level - 1), CameraControl.levelhigh, 3);
        Assert.True(climb.level >= 2);
        Assert.Contains(Engine.objects, o => o.name.StartsWith("cloud"));
        // Some sprite other than the bird must lie within 0.51 of levelhigh, where the newest
        // level is placed.
        Assert.Contains(Engine.objects, o => o.GetComponent<SpriteRenderer>() != null && o.name != "Bird"
            && Math.Abs(o.transform.position.y - CameraControl.levelhigh) <= 0.51f);
        float before = camera.position.y;
        // Lifting the bird to y 10 checks that the camera chases it, by more than 0.2 within 0.02
        // seconds.
        Find("Bird").transform.position = new Vector3(0, 10, 0);
        Run("wait 0.02");
        Assert.True(camera.position.y - before > 0.2f);
    }

    [Fact]
    public void Job09_LevelObjectsMoveAsTheyShould()
    {
        Load("play");
        Transform wood = Spawn("Wood/Wood1", 20).transform;
        // Wood sits from half a unit below its height to 0.51 above it, and may be flipped on x.
        Assert.InRange(wood.position.y, 19.5f, 20.51f);
        Assert.Contains(wood.rotation.eulerAngles.x, new[] { 0f, 180f });
        Transform enemy = Spawn("BadBB", 30).transform;
        Transform monkey = Spawn("Monkey", 40).transform;
        Transform flyer = ChildOf(Spawn("BadFly", 50).transform);
        // The flyer's x before the bird comes near; it must not change until then.
        float waiting = flyer.position.x;
        GameObject banana = null;
        for (int frame = 0; frame < 180; frame++)
        {
            Engine.Frame();
            Assert.InRange(enemy.position.x, -2.62f, 2.62f);
            banana = banana ?? GameObject.Find("Banana(Clone)");
            // Every banana must stay within ±4.8 on x in every frame.
            Assert.All(Engine.objects.Where(o => o.name == "Banana(Clone)"), b => Assert.InRange(b.transform.position.x, -4.8f, 4.8f));
        }
        Assert.Equal(waiting, flyer.position.x);
        Assert.NotNull(banana);
        // A thrown banana is expected gone 1.5 seconds later.
        Run("wait 1.5");
        Assert.True(banana == null);
        // Putting the bird half a unit below the flyer's level sets the flyer moving, and 2.5
        // seconds later the flyer is gone.
        Find("Bird").transform.position = new Vector3(0, 49.5f, 0);
        Run("wait 0.5");
        Assert.NotEqual(waiting, flyer.position.x);
        Run("wait 2.5");
        Assert.True(flyer == null);
        Transform cloud = Spawn("Cloud/cloud1", 0).transform;
        // Bottom removes clouds as well.
        cloud.position = Find("Bottom").transform.position;
        Run("wait 0.05");
        Assert.True(cloud == null);
    }

    [Fact]
    public void Job10_TouchingDeadEndsTheRun()
    {
        // Fly starts at 10, so the single tap makes 11. The death must then have written that to
        // the file as "i\tFly\t11", the form Save uses for ints.
        PlayerPrefs.SetInt("Fly", 10);
        Load("play");
        Run("tap");
        Transform camera = Find("Main Camera").transform;
        // The first object whose name starts with Wood serves as the dead touch.
        GameObject branch = Engine.objects.First(o => o.name.StartsWith("Wood"));
        Find("Bird").transform.position = branch.transform.position;
        Run("wait 0.05");
        Assert.Equal(1, Count("[sound] dead"));
        Assert.NotNull(Find("DeadBird(Clone)").GetComponent<BridDead>());
        Assert.Null(Find("Bird"));
        Assert.Contains("i\tFly\t11", File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS")));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayAmount"));
        Assert.False(GameControl.Playing);
        // With its target cleared, the camera stays where it was.
        Assert.True(camera.GetComponent<CameraControl>().target == null);
        float y = camera.position.y;
        Run("wait 0.5");
        Assert.Equal(y, camera.position.y);
    }

    [Fact]
    public void Job11_ResultsShowTheScoreAndANewBest()
    {
        // An old best of 1, so two points make a new best.
        PlayerPrefs.SetInt("MyScore", 1);
        Load("play");
        Score();
        Score();
        Die();
        Run("wait 0.5");
        // The results are not up at 0.5 seconds but are by 1.1 seconds, and they replace the Score
        // text.
        Assert.Null(Find("GameOver"));
        Run("wait 0.6");
        Assert.Null(Find("Score"));
        Assert.NotNull(Find("GameOver"));
        Assert.Equal("2", TextOf("ThisScore"));
        Assert.NotNull(Find("Best"));
        Assert.Equal(2, PlayerPrefs.GetInt("MyScore"));
    }

    [Fact]
    public void Job12_ARunUnlocksSkinsByScoreAndTaps()
    {
        // 599 taps plus this tap reach 600, Fon's threshold. 14 points plus one Score reach 15,
        // Green's. Eagle at 30 and Blue at 888 stay locked.
        PlayerPrefs.SetInt("Fly", 599);
        Load("play");
        Run("tap");
        CH_Control.MyPoint = 14;
        Score();
        Die();
        Run("wait 1.1");
        Assert.Equal(new[] { "Yes", "Yes", "Yes", "Yes" }, new[] { "Green", "GetGreen", "Fon", "GetFon" }.Select(k => PlayerPrefs.GetString(k)));
        Assert.Equal("", PlayerPrefs.GetString("Eagle") + PlayerPrefs.GetString("Blue"));
        Assert.NotNull(Find("GetNew"));
    }

    [Fact]
    public void Job13_AnAdShowsAtADeathAndNotAgainSoonAfter()
    {
        // With 4 runs before, this death is the fifth and shows an ad, stamping LastAdstime. The
        // next death right after shows none, so the count stays 1.
        PlayerPrefs.SetInt("PlayAmount", 4);
        Load("play");
        Die();
        Assert.Equal(1, Count("[ad]"));
        Assert.Equal(CH_Control.adstime.ToString(), PlayerPrefs.GetString("LastAdstime"));
        Load("play");
        Die();
        Assert.Equal(1, Count("[ad]"));
    }
}
