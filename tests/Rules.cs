/*
 * Checks the game's numeric rules: skin unlocks by run score or tap total, the hint texts, keeping
 * the best score, ad timing, silence with music off, and the climb's spawn mix and speed. It
 * shares Play's fresh state and helpers. RunScoring fakes a run by setting the tap total and the
 * points directly, not by tapping or scoring.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Rules : Play
{
    /// <summary>
    /// Each skin with the score or tap total that unlocks it; a zero marks the measure that plays
    /// no part.
    /// </summary>
    static readonly (string skin, int score, int taps)[] Unlocks =
    {
        ("Green", 15, 0), ("Eagle", 30, 0), ("Block", 50, 0), ("Gold", 70, 0), ("Fire", 100, 0),
        ("Fon", 0, 600), ("Blue", 0, 888), ("Ghost", 0, 1900),
    };

    /// <summary>
    /// A run of the play scene that scores the given points, its taps making the lifetime total, then dies and waits
    /// for the results.
    /// </summary>
    static void RunScoring(int points, int totalTaps)
    {
        // No tap is made, so Fly stays at exactly totalTaps for the unlock check.
        PlayerPrefs.SetInt("Fly", totalTaps);
        Load("play");
        CH_Control.MyPoint = points;
        Die();
        Run("wait 1.1");
    }

    [Fact]
    public void EachSkinUnlocksAtItsThresholdAndNotJustBelow()
    {
        foreach ((string skin, int score, int taps) in Unlocks)
        {
            // Cleared on each pass, so each skin starts from a store with nothing unlocked.
            PlayerPrefs.DeleteAll();
            // One below the threshold, floored at 0. For Green the runs score 14 then 15 points
            // with 0 taps; for Fon they score 0 points with 599 then 600 taps.
            RunScoring(Math.Max(score - 1, 0), Math.Max(taps - 1, 0));
            Assert.Equal("", PlayerPrefs.GetString(skin));
            RunScoring(score, taps);
            Assert.Equal("Yes", PlayerPrefs.GetString(skin));
            Assert.Equal("Yes", PlayerPrefs.GetString("Get" + skin));
        }
    }

    [Fact]
    public void OneRunUnlocksSeveralAndLeavesAnUnlockedSkinAsItIs()
    {
        PlayerPrefs.SetString("Green", "Yes");
        // 55 passes Eagle's 30 and Block's 50 but not Gold's 70. Green is unlocked already, so it
        // gets no new GetGreen flag.
        RunScoring(55, 0);
        Assert.Equal("", PlayerPrefs.GetString("GetGreen"));
        Assert.Equal(new[] { "Yes", "Yes" }, new[] { "GetEagle", "GetBlock" }.Select(k => PlayerPrefs.GetString(k)));
        Assert.Equal("", PlayerPrefs.GetString("Gold"));
    }

    [Fact]
    public void LockedSkinsHintAtTheirScoreOrTaps()
    {
        PlayerPrefs.SetInt("Fly", 123);
        Load("index");
        Run("click Skins");
        Run("click Fire");
        // Score skins hint at their score; tap skins show the current Fly total over their
        // threshold, as in 123/888.
        Assert.Equal("Score <size=22>▶</size> <color=#FF4949FF>100</color>\ncan get this skin", TextOf("Message"));
        Run("click Blue");
        Assert.Equal("Tap to Fly   <color=#FF4949FF>123</color>/888\ncan get this skin", TextOf("Message"));
        // Clicking locked skins leaves MyBird unset, so the given default comes back.
        Assert.Equal("Bird", PlayerPrefs.GetString("MyBird", "Bird"));
    }

    [Fact]
    public void BestScoreIsKeptWhenTheRunScoresLessOrEqual()
    {
        foreach (int points in new[] { 4, 5 })
        {
            // Reset on each pass. Neither 4 nor 5 beats 5, so no Best object shows.
            PlayerPrefs.SetInt("MyScore", 5);
            RunScoring(points, 0);
            Assert.Equal(5, PlayerPrefs.GetInt("MyScore"));
            Assert.Null(Find("Best"));
            Assert.Equal(points.ToString(), TextOf("ThisScore"));
        }
    }

    [Fact]
    public void AdsWaitForFiveRunsAndFiveMinutes()
    {
        // With 3 runs before, this death is the fourth, too few for an ad.
        PlayerPrefs.SetInt("PlayAmount", 3);
        Load("play");
        Die();
        Assert.Equal(0, Count("[ad]"));
        // This is now the fifth run, but the last ad is stamped a minute ahead in yyMMddHHmm, so
        // still no ad.
        PlayerPrefs.SetString("LastAdstime", DateTime.Now.AddMinutes(1).ToString("yyMMddHHmm"));
        Load("play");
        Die();
        Assert.Equal(0, Count("[ad]"));
        // A stamp five minutes back is old enough, so this death shows the first ad.
        PlayerPrefs.SetString("LastAdstime", DateTime.Now.AddMinutes(-5).ToString("yyMMddHHmm"));
        Load("play");
        Die();
        Assert.Equal(1, Count("[ad]"));
    }

    [Fact]
    public void MusicOffSilencesClicksFlyAndDeath()
    {
        // The whole trip through the menu, the skins box and a run must write no sound line at
        // all.
        PlayerPrefs.SetString("Music", "OFF");
        Load("index");
        Run("click Skins");
        Run("click Green");
        Run("click Close");
        Run("click Play");
        Run("wait 0.5");
        Run("tap");
        Die();
        Assert.Equal("play", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.DoesNotContain("[sound]", output.ToString());
    }

    [Fact]
    public void ClimbWidensTheSpawnMixAndSpeedsUpEveryFiveSeconds()
    {
        Load("play");
        CameraControl climb = Find("Main Camera").GetComponent<CameraControl>();
        // totalw rises by 4 at level 10 and again at level 30 and holds in between: 23, 27, 27,
        // 31.
        foreach ((int level, int totalw) in new[] { (9, 23), (10, 27), (29, 27), (30, 31) })
        {
            climb.level = level;
            Run("wait 0.02");
            Assert.Equal(totalw, climb.totalw);
        }
        // Set directly, so the speed timer runs without a tap.
        GameControl.Playing = true;
        // The speed starts at 0.015 and rises by 0.0015 every five seconds: 0.0165 after 5.1
        // seconds and 0.018 after 10.1 seconds.
        Run("wait 4.9");
        Assert.Equal(0.015f, CameraControl.cameraupspeed, 5);
        Run("wait 0.2");
        Assert.Equal(0.0165f, CameraControl.cameraupspeed, 5);
        Run("wait 5");
        Assert.Equal(0.018f, CameraControl.cameraupspeed, 5);
    }
}
