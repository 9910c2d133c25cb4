/*
 * Runs each dance cutscene from the shop and checks it by stepping frames through the Game and
 * Host helpers. Dance starts a scene, makes a dance affordable and taps it, and then each test
 * looks for the cutscene's clone, its position, the clip's sequences or frames and the objects it
 * toggles. AssertHandedBack checks what every finished cutscene must restore: the clone is gone,
 * the stickman is visible, the camera is unmuted, demoMode is off, the turbo bar has been switched
 * off and an interstitial has been shown. Scenes are restarted inside a test, so objects are
 * looked up again after each start.
 */
using System.Collections.Generic;
using System.Linq;
using AppodealAds.Unity.Api;
using GAF.Core;
using UnityEngine;
using Xunit;

public class CutsceneTests
{
    /// <summary>
    /// Looked up again on every read, because a restarted scene replaces the animator; triggers
    /// records the trigger names in the order they were set.
    /// </summary>
    static Animator TurboBar { get { return Game.Find<Animator>("TurboBar"); } }

    static void AssertHandedBack(IManager manager, string clone)
    {
        // One more frame lets the end of the cutscene take effect before the checks, since callers
        // stop stepping as soon as the clone has gone.
        Host.Frame(Game.Dt);
        Assert.Null(GameObject.Find(clone));
        Assert.True(Game.Any("Stickman").activeSelf);
        Assert.False(Game.Find<AudioSource>("Main Camera").mute);
        Assert.False(manager.demoMode);
        // Pairs with the single TurboOn set when the dance starts, so the bar must have been
        // switched off last.
        Assert.Equal("TurboOff", TurboBar.triggers.Last());
        Assert.Equal(Appodeal.INTERSTITIAL, Appodeal.shown.Last());
    }

    /// <summary>Starts the scene with the dance's price, the truck's ride at 500 already had, opens the dance tab
    /// and taps the dance's button.</summary>
    static IManager Dance(string scene, string button)
    {
        IManager manager = Game.Start(scene);
        // Only the male scene's Stickman carries Male; without this flag a score of 500 or more
        // would start the truck and bonus mode (see the truck test in TurboTests), and the dance
        // would then be refused.
        if (scene == "GameMale") Game.Find<Male>("Stickman")._bonusTruck = true;
        // The score is set to exactly the button's price, so the button is just affordable.
        manager.score = Game.Find<ButtonBuy>(button)._sum;
        // One frame lets the shop buttons update from the new score before they are tapped.
        Host.Frame(Game.Dt);
        Game.Click("DanceTab");
        Game.Click(button);
        return manager;
    }

    [Fact]
    public void ADanceClosesTheShopAndPutsItsCutsceneInPlaceOnceAndNotInBonus()
    {
        IManager manager = Dance("GameMale", "anim04");
        // Open2 false means the dance panel has been closed by the purchase.
        Assert.False(Game.Find<Animator>("Panel").GetBool("Open2"));
        // Exactly one trigger so far: the turbo bar is switched on once when the cutscene starts.
        Assert.Equal(new[] { "TurboOn" }, TurboBar.triggers);
        Assert.Equal(-2f, GameObject.Find("Jakson(Clone)").transform.position.y);
        Assert.True(manager.demoMode);
        // While a cutscene runs in demo mode, a second affordable dance must not start its own
        // clone.
        manager.score = 10000;
        Game.Click("anim02");
        Assert.Null(GameObject.Find("Slot(Clone)"));

        // A fresh scene without _bonusTruck: a score of 10000 passes 500, so one frame turns bonus
        // mode on and the dance is refused.
        manager = Game.Start();
        manager.score = 10000;
        Host.Frame(Game.Dt);
        Assert.True(manager.bonusMode);
        Game.Click("anim02");
        Assert.Null(GameObject.Find("Slot(Clone)"));
        Assert.False(manager.demoMode);

        // The anim05 clone appears late, after more than 0.8 s (24 frames) but within 1.2 s (36
        // frames).
        Dance("GameMale", "anim05");
        Game.Frames(0.8f);
        Assert.Null(GameObject.Find("Saber(Clone)"));
        Game.Frames(0.4f);
        Assert.NotNull(GameObject.Find("Saber(Clone)"));
    }

    [Theory]
    [InlineData("GameMale", "anim03", "MLG", -0.5f, -1.26f)]
    [InlineData("GameFemale", "female_anim03", "MLG2", 1.63f, -1.799f)]
    public void TheMlgCutscenesHaveTheirOwnPlaces(string scene, string button, string name, float x, float y)
    {
        Dance(scene, button);
        Vector3 at = GameObject.Find(name + "(Clone)").transform.position;
        // x and y are compared as a pair, so both must match exactly.
        Assert.Equal((x, y), (at.x, at.y));
    }

    [Fact]
    public void JaksonPlaysItsSequencesAndHandsBack()
    {
        IManager manager = Dance("GameMale", "anim04");
        GAFMovieClip clip = GameObject.Find("Jakson(Clone)").GetComponent<GAFMovieClip>();
        var seen = new List<string>();
        // The loop is capped at 30 × 60 = 1800 frames (60 s at Dt = 1/30) and ends early once the
        // clone is gone.
        for (int i = 0; i < 30 * 60 && GameObject.Find("Jakson(Clone)") != null; i++)
        {
            // A sequence name is recorded only when it changes, so a repeat shows up only when
            // another sequence lies between, as Main does here.
            if (seen.LastOrDefault() != clip.currentSequence.name) seen.Add(clip.currentSequence.name);
            // The i > 0 term exempts the first pass, which runs before any frame has passed since
            // the tap; after that the stickman must stay hidden.
            Assert.False(Game.Any("Stickman").activeSelf && i > 0);
            Host.Frame(Game.Dt);
        }
        Assert.Equal(new[] { "Default", "Intro", "Main", "Loop", "Main", "End" }, seen);
        AssertHandedBack(manager, "Jakson(Clone)");
    }

    [Fact]
    public void MlgRunsOnItsClipsEventsAndHandsBack()
    {
        IManager manager = Dance("GameMale", "anim03");
        // At 0.5 s the stickman is hidden and the camera's audio is muted.
        Game.Frames(0.5f);
        MLG_Anim mlg = Game.Find<MLG_Anim>("MLG(Clone)");
        Assert.False(Game.Any("Stickman").activeSelf);
        Assert.True(Game.Find<AudioSource>("Main Camera").mute);
        // By 4.5 s in, the clip's events must have switched the objects below on and off.
        Game.Frames(4f);
        // The field is read with Get by the name animDed; the pattern match also fails if the
        // value isn't a GameObject.
        Assert.True(mlg.Get("animDed") is GameObject ded && ded.activeSelf);
        Assert.All(mlg._obey2, o => Assert.True(o.activeSelf));
        Assert.False(mlg._obey.activeSelf || mlg._crack.activeSelf);
        Assert.True(mlg._crack2[0].activeSelf);
        // Waits up to 60 s for the clone to be destroyed.
        Game.While(() => GameObject.Find("MLG(Clone)") != null, 60f);
        AssertHandedBack(manager, "MLG(Clone)");
    }

    [Theory]
    [InlineData("female_anim03", "MLG2(Clone)")]
    [InlineData("female_anim01", "Flirt(Clone)")]
    public void FemaleCutscenesPlayToTheirEndByFramesAndHandBack(string button, string clone)
    {
        IManager manager = Dance("GameFemale", button);
        // The clone must still be present 1 s in, so these cutscenes don't end at once.
        Game.Frames(1f);
        Assert.NotNull(GameObject.Find(clone));
        Assert.False(Game.Any("Stickman").activeSelf);
        Game.While(() => GameObject.Find(clone) != null, 60f);
        AssertHandedBack(manager, clone);
    }

    [Fact]
    public void MafiaPiecesFollowTheFramesAndPoleDanceItsLight()
    {
        // The waits below step one frame at a time until the clip shows that exact frame number,
        // so each check is made on that frame.
        Dance("GameMale", "anim01");
        Mafia mafia = Game.Find<Mafia>("Mafia(Clone)");
        GAFMovieClip clip = mafia.GetComponent<GAFMovieClip>();
        while (clip.currentFrameNumber != 345) Host.Frame(Game.Dt);
        // At frame 345 exactly two broken pieces are shown, at frame 400 all of them, and at frame
        // 811 none.
        Assert.Equal(2, mafia.broken.Count(b => b.activeSelf));
        while (clip.currentFrameNumber != 400) Host.Frame(Game.Dt);
        Assert.All(mafia.broken, b => Assert.True(b.activeSelf));
        while (clip.currentFrameNumber != 811) Host.Frame(Game.Dt);
        Assert.All(mafia.broken, b => Assert.False(b.activeSelf));

        // The pole dance waits for frame 737 and then for frame 300, so the clip has to return to
        // earlier frames after 737 for the second wait to end.
        Dance("GameFemale", "female_anim04");
        PoleDance pole = Game.Find<PoleDance>("PoleDance(Clone)");
        clip = pole.GetComponent<GAFMovieClip>();
        while (clip.currentFrameNumber != 737) Host.Frame(Game.Dt);
        // The extra frame lets the light follow the frame that was just reached.
        Host.Frame(Game.Dt);
        Assert.False(pole._light.activeSelf);
        while (clip.currentFrameNumber != 300) Host.Frame(Game.Dt);
        Host.Frame(Game.Dt);
        Assert.True(pole._light.activeSelf);
    }

    [Fact]
    public void UnwearReturnsToTheMenuOnATapAfterTwoLaughs()
    {
        Dance("GameFemale", "female_anim05");
        // The first tap comes 2 s in and must not leave the scene.
        Game.Frames(2f);
        // The button is held for one frame and then released, which gives one tap.
        Host.mouseButtons[0] = true;
        Host.Frame(Game.Dt);
        Host.mouseButtons[0] = false;
        Game.Frames(2f);
        // The first tap did not leave the scene; the next press, 4 s in, loads MainMenu.
        Assert.Equal("GameFemale", Application.loadedLevelName);
        Host.mouseButtons[0] = true;
        Host.Frame(Game.Dt);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    /// <summary>
    /// Puts the mouse over the named hand's screen position and presses it for one frame, then
    /// releases it for a frame, which takes two frames in all.
    /// </summary>
    static void Press(string hand)
    {
        Host.mousePosition = User.ScreenPoint(Game.Any(hand).transform.position);
        Host.mouseButtons[0] = true;
        Host.Frame(Game.Dt);
        Host.mouseButtons[0] = false;
        Host.Frame(Game.Dt);
    }

    [Fact]
    public void MatrixHandsRedShowsTheEffectBlueTheCutsceneButNotInBonus()
    {
        IManager manager = Dance("GameMale", "anim06");
        Game.Frames(1f);
        // After 1 s only the Matrix trigger has been set on the red hand.
        Assert.Equal(new[] { "Matrix" }, Game.Find<Animator>("HandRed").triggers);
        Press("HandRed");
        Assert.True(Game.Any("MatrixEffect").activeSelf);

        // With bonusMode forced on, the blue hand must not start the cutscene.
        manager.bonusMode = true;
        Press("HandBlue");
        Assert.Null(GameObject.Find("Matrix(Clone)"));
        manager.bonusMode = false;
        Press("HandBlue");
        // With bonus off, the blue hand puts the cutscene at y = -2 in demo mode, and 4.1 s later
        // the game is back at MainMenu.
        Assert.Equal(-2f, GameObject.Find("Matrix(Clone)").transform.position.y);
        Assert.True(manager.demoMode);
        Game.Frames(4.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
