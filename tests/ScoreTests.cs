/*
 * Tests the score display, the tap-rate and progress bars, and saving the score per scene. The
 * first test swipes every frame and records each rate text shown; the second seeds PlayerPrefs
 * through Game.Start and checks when each scene's key is written.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests
{
    [Fact]
    public void ScreenShowsSpacedScoreTheStepwiseRateAndTheBars()
    {
        IManager manager = Game.Start("GameFemale");
        manager.score = 1234567;
        Host.Frame(Game.Dt);
        // Digits are grouped in threes with spaces, followed by " $".
        Assert.Equal("1 234 567 $", ((GameObject)manager.Get("_objScore")).GetComponent<Text>().text);

        var shown = new List<string>();
        // Sixty frames with a swipe on each, recording the rate text after every frame.
        for (int i = 0; i < 60; i++)
        {
            User.Swipe(i);
            Host.Frame(Game.Dt);
            shown.Add(manager.perSecond.GetComponent<Text>().text);
        }
        string[] steps = shown.Distinct().ToArray();
        Assert.True(manager.tapRate >= 10f);
        // The rate text must step through every whole number from 0 up to the final rate, in
        // order, with none skipped.
        Assert.Equal(Enumerable.Range(0, (int)manager.tapRate + 1).Select(n => "$ " + n + "/ sec."), steps);
        // The bar's width is 0.57 × progress: progress 50 gives 28.5.
        Assert.Equal(0.57f * manager._valueProgress, ((GameObject)manager.Get("bar01")).GetComponent<RectTransform>().sizeDelta.x, 3);
        // The timer shows 8 − ⌊progress × 0.08⌋: progress 50 gives "4", and progress 100 gives
        // "0".
        Assert.Equal("" + (8 - (int)(manager._valueProgress * 0.08f)), manager.TimerForSpeed.GetComponent<Text>().text);
    }

    [Fact]
    public void ScoreIsReadPerSceneAndSavedAfterAMinuteAndOnLeaving()
    {
        IManager manager = Game.Start("GameMale", ("score_male", 300), ("score_female", 40));
        Assert.Equal(300, manager.score);
        manager.score = 320;
        // Nothing is written after 59 s; by 60.1 s the new score has been saved.
        Game.Frames(59f);
        Assert.Equal(300, PlayerPrefs.GetInt("score_male"));
        Game.Frames(1.1f);
        Assert.Equal(320, PlayerPrefs.GetInt("score_male"));
        // The prefs file stores entries as key=value text.
        Assert.Contains("score_male=320", System.IO.File.ReadAllText(PlayerPrefs.path));

        manager.score = 350;
        Game.Click("HomeButton");
        Host.Frame(Game.Dt);
        // Leaving through HomeButton saves at once, without waiting for the minute, and the female
        // score is left alone.
        Assert.Equal(350, PlayerPrefs.GetInt("score_male"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(40, PlayerPrefs.GetInt("score_female"));

        Host.LoadScene("GameFemale");
        Host.Frame(Game.Dt);
        // The female scene reads its own key, not the male score.
        Assert.Equal(40, Game.Manager.score);
        Game.Manager.score = 70;
        Game.Click("HomeButton");
        Host.Frame(Game.Dt);
        Assert.Equal((350, 70), (PlayerPrefs.GetInt("score_male"), PlayerPrefs.GetInt("score_female")));
    }
}
