/*
 * Covers the menu scenes: the music object that survives scene loads, the sound and music toggles
 * saved in PlayerPrefs, the idle sequences of the menu character, the slider and the drifting
 * sprite, the loading screen's percentage, labels localised by system culture and analytics hits.
 * Each test starts its scene with Game.Start, taps UI objects by name and steps frames with Host.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TheMenuKeepsItsMusicTogglesAndSavesSettingsAndClearsThem()
    {
        Game.Start("Preloader");
        GameObject music = Game.Any("Music");
        Game.Click("Start");
        Host.Frame(Game.Dt);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // Only one Respawn-tagged object exists after the menu loads, and Music is the same object
        // as in the preloader, so it was kept and not duplicated.
        Assert.Single(GameObject.FindGameObjectsWithTag("Respawn"));
        Assert.Same(music, Game.Any("Music"));

        Game.Click("SoundButton");
        // Tapping SoundButton before the settings are open saves nothing.
        Assert.False(PlayerPrefs.HasKey("_sound"));
        Game.Click("SettingsButton");
        Host.Frame(Game.Dt);
        Game.Click("SoundButton");
        Game.Click("MusicButton");
        // Once the settings are open, the two toggles set both volumes to zero and save 0 under
        // each key.
        Assert.Equal(0f, Game.Find<AudioSource>("Main Camera").volume);
        Assert.Equal(0f, music.GetComponent<AudioSource>().volume);
        Assert.Equal("no sound", Game.Find<Image>("SoundButton").sprite.name);
        Assert.True(PlayerPrefs.HasKey("_sound") && PlayerPrefs.HasKey("_music"));
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("_sound"), PlayerPrefs.GetInt("_music")));
        Game.Click("ClearSave");
        Assert.False(PlayerPrefs.HasKey("_sound") || PlayerPrefs.HasKey("_music"));

        Game.Click("Play GameMale");
        Game.Frames(0.5f);
        Assert.Equal("GameMale", Application.loadedLevelName);
        // The menu music is gone once a game scene has loaded.
        Assert.Null(Game.Any("Music"));
        Game.Click("MenuButton");
        Host.Frame(Game.Dt);
        // The in-game sound toggle also saves its key, even though ClearSave removed it earlier.
        Game.Click("SoundButton");
        Assert.Equal(0, Game.Manager._volSound);
        Assert.True(PlayerPrefs.HasKey("_sound"));
    }

    [Fact]
    public void TheMenuCharacterCyclesItsIdlesTheSliderMovesTheFigureAndTheSpriteDrifts()
    {
        Game.Start("MainMenu");
        GAF.Core.GAFMovieClip stickman = Game.Find<GAF.Core.GAFMovieClip>("MenuStickman");
        var seen = new List<string> { stickman.currentSequence.name };
        // 30 × 20 = 600 frames, which is 20 s of play; a name is recorded only when the sequence
        // changes.
        for (int i = 0; i < 30 * 20; i++)
        {
            Host.Frame(Game.Dt);
            if (seen.Last() != stickman.currentSequence.name) seen.Add(stickman.currentSequence.name);
        }
        // Idle1 returns between each of the other idles.
        Assert.Equal(new[] { "Idle1", "Idle2", "Idle1", "Idle3", "Idle1", "Idle4", "Idle1" }, seen);

        Transform figure = Game.Any("MenuFemale").transform, sprite = Game.Any("MenuSprite").transform;
        float y = sprite.position.y;
        foreach (float value in new[] { 1.5f, -2f })
        {
            Game.Find<Slider>("FemaleSlider").value = value;
            Host.Frame(Game.Dt);
            // The slider's value becomes the figure's x position directly.
            Assert.Equal(value, figure.position.x);
        }
        // The loop ran two frames, so the sprite's y must have risen by speed once per frame,
        // compared to 5 decimal places.
        Assert.Equal(y + 2 * Game.Find<MoveSpr>("MenuSprite").speed, sprite.position.y, 5);
    }

    [Fact]
    public void TheLoadingScreenCountsUpAndLoadsTheGame()
    {
        Game.Start("MainMenu");
        Game.Click("Play GameFemale");
        var shown = new List<int>();
        // Stops after 30 frames or as soon as the level changes.
        for (int i = 0; i < 30 && Application.loadedLevelName == "MainMenu"; i++)
        {
            Host.Frame(Game.Dt);
            string text = GameObject.Find("LoadText")?.GetComponent<Text>().text;
            // For example, "Loading 42%" leaves "42%" after the prefix and 42 once the % sign is
            // trimmed.
            if (text != null) shown.Add(int.Parse(text.Substring("Loading ".Length).TrimEnd('%')));
        }
        Assert.True(shown.Count > 3);
        // The readings must never go down and must rise overall.
        Assert.Equal(shown.OrderBy(n => n), shown);
        Assert.True(shown.Last() > shown.First());
        Assert.Equal("GameFemale", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("ru-RU", "Arial Cyr", 18, "Любая покупка отключает рекламу ")]
    [InlineData("fr-FR", "Arial", 14, "Any purchase removes ads")]
    [InlineData("es-ES", "Arial", 14, "¡Con cualquier compra eliminarás la publicidad!")]
    public void LabelsTakeTheTextsFontAndSizeOfTheSystemLanguage(string culture, string font, int size, string purchaseText)
    {
        // The culture only applies during the start, so labels must be set during scene start-up.
        Game.StartIn(culture);
        Localisation local = Game.Find<Localisation>("Main Camera");
        Text car = Game.Find<Text>("LocalText Car");
        Assert.Equal((local._txtProp1, font, FontStyle.Bold, size), (car.text, car.font.name, car.fontStyle, car.fontSize));
        Assert.Equal(culture == "ru-RU" ? "Купить" : culture == "es-ES" ? "comprar" : "Buy", Game.Find<Text>("GreenBuy").text);
        Assert.Equal(purchaseText, Game.Find<Text>("PurchaseSubText").text);
        // French falls back to the English texts, including the car label.
        if (culture == "fr-FR") Assert.Equal("Auto", car.text);
    }

    [Fact]
    public void AnalyticsStartsASessionAtLevelZeroAndLogsScreensAndItems()
    {
        Game.Start("Preloader");
        // Each start comes with its own hit list, so the preloader logs only the session start.
        Assert.Equal(new[] { "session start" }, Game.Analytics.hits);
        Game.Start("MainMenu");
        Assert.Equal(new[] { "screen Main Menu" }, Game.Analytics.hits);
        Game.Start("GameFemale").score = 100000;
        Assert.Equal("screen Female stick", Game.Analytics.hits[0]);
        Game.Find<MainAnalytics>("GameController").BuyRealItems("t1", "Bag of money", "tap_500", "IAP", 2, 1);
        Host.Frame(Game.Dt);
        Game.Click("female_anim03");
        // Skip(1) drops the screen hit; the item purchase is logged before the dance event.
        Assert.Equal(new[] { "item t1 / Bag of money / tap_500 / IAP / 2 / 1", "event Animation Category / MLG2 / Default Description / 0" }, Game.Analytics.hits.Skip(1));
    }
}
