/*
 * Tests the shop: unlocking and buying props and dances by score, per-scene button texts, badge
 * counts for thresholds that have been reached, buy effects such as closing the panel and growing
 * a prop, closing the popup, and the hint hand. The Localisation and NotifyPush components on the
 * main camera supply the expected texts and flags, and purchases are checked through the score,
 * PlayerPrefs and analytics hits.
 */
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Scale of the popup's dance message, used to check its pop-in.
    /// </summary>
    static float MessageScale() { return Game.Find<Popup>("Panel")._messageDance.transform.localScale.x; }

    [Fact]
    public void APropUnlocksAtItsPriceIsBoughtAndRestoredOnTheNextScene()
    {
        IManager manager = Game.Start();
        ButtonBuy dog = Game.Find<ButtonBuy>("prop_Dog");
        manager.score = 1999;
        Host.Frame(Game.Dt);
        // One below the price of 2000, the button stays disabled with the grey sprite.
        Assert.False(dog.GetComponent<Button>().interactable);
        Assert.Equal("button grey", dog.GetComponent<Image>().sprite.name);

        manager.score = 2000;
        Game.Frames(0.5f);
        Assert.True(dog.GetComponent<Button>().interactable);
        // Half a second after unlocking, the message has scaled to 0.9.
        Assert.Equal(0.9f, MessageScale(), 3);

        Game.Click("prop_Dog");
        Localisation local = Game.Find<Localisation>("Main Camera");
        // The purchase takes the whole price: 2000 − 2000 = 0.
        Assert.Equal(0, manager.score);
        Assert.Contains("event Items Category / prop_Dog / Default Description / 0", Game.Analytics.hits);
        Assert.Equal(1, PlayerPrefs.GetInt("prop_Dog"));
        // After buying, both button texts switch to their bought versions.
        Assert.Equal((local._comment1b, local._txtProp2b), (dog._comment.text, dog._subText.text));
        Assert.True(Game.Any("Dog").activeSelf);
        Assert.True(Game.Find<NotifyPush>("Main Camera").prop02buy);

        Host.LoadScene("GameMale");
        Game.Frames(0.1f);
        Assert.True(Game.Any("Dog").activeSelf);
        // After a reload the bought prop is restored from PlayerPrefs and its buy button is
        // hidden.
        Assert.False(Game.Any("prop_Dog").activeSelf);
        Assert.Equal(0, Game.Manager.score);

        // Pay allows the next purchase of that SKU to succeed; after it, the next prop is granted
        // without taking any score.
        OnePF.OpenIAB.Pay("all_inclusive");
        Game.Click("Purchase all_inclusive");
        Host.Frame(Game.Dt);
        Game.Click("prop_Brain");
        Assert.Equal(0, Game.Manager.score);
        Assert.True(Game.Any("Brain").activeSelf);
    }

    [Fact]
    public void SubTextsFollowTheSceneAndADanceReadsLookWithTheTill()
    {
        Game.Start("GameFemale");
        Localisation local = Game.Find<Localisation>("Main Camera");
        Assert.Equal(local._txtProp10, Game.Find<ButtonBuy>("prop_Heel")._subText.text);
        Game.Start();
        local = Game.Find<Localisation>("Main Camera");
        Assert.Equal(local._txtProp2, Game.Find<ButtonBuy>("prop_Dog")._subText.text);

        Game.Manager.score = 600;
        Host.Frame(Game.Dt);
        Game.Click("anim01");
        // The dance costs 500: 600 − 500 leaves 100.
        Assert.Equal(100, Game.Manager.score);
        Assert.Equal(local._txtLook, Game.Find<ButtonBuy>("anim01")._nameButton.text);
        Assert.True(Game.Find<AudioManager>("GameController")._audio.isPlaying);

        Host.LoadScene("GameFemale");
        Host.Frame(Game.Dt);
        // Dance purchases are kept per scene: the female scene's dance is still unbought.
        Assert.False(Game.Find<ButtonBuy>("female_anim01")._buy);
        Assert.Equal(local._txtBuy, Game.Find<ButtonBuy>("female_anim01")._nameButton.text);
    }

    [Fact]
    public void ThresholdsAreAnnouncedOnceUnlessBoughtAndTheTabsClearTheBadges()
    {
        IManager manager = Game.Start();
        NotifyPush push = Game.Find<NotifyPush>("Main Camera");
        Popup popup = Game.Find<Popup>("Panel");
        // The first prop is marked as bought beforehand, so it is not counted as a new prop.
        push.prop01buy = true;
        manager.score = 2001;
        Game.Frames(0.5f);
        // NotifyPush counts one new dance and one new prop at 2001, while the popup counts two
        // dances and one prop.
        Assert.Equal((1, 1), (push._addDance, push._addProp));
        Assert.True(push._dance.activeSelf && push._prop.activeSelf);
        Assert.Equal(("1", "1"), (push._txtDance.text, push._txtProp.text));
        Assert.True(Game.Any("BuyList_btnAnim01").GetComponent<Button>().interactable);
        Assert.Equal((2, 1), (popup._addDance, popup._addProp));

        Game.Click("DanceTab");
        Game.Click("PropTab");
        Game.Frames(0.5f);
        // Opening the tabs clears NotifyPush's badges but leaves the popup's counts.
        Assert.Equal((0, 0), (push._addDance, push._addProp));
        Assert.False(push._dance.activeSelf || push._prop.activeSelf);
        Assert.Equal((2, 1), (popup._addDance, popup._addProp));

        manager.score = 10000;
        Host.Frame(Game.Dt);
        Game.Click("anim02");
        // After buying anim02 one dance is counted again, and reaching 100000 counts another.
        Assert.Equal(1, push._addDance);
        manager.score = 100000;
        Host.Frame(Game.Dt);
        Assert.Equal(2, push._addDance);
    }

    [Fact]
    public void BuyActionsShowTheItemCloseTheShopAndGrowProps()
    {
        IManager manager = Game.Start("GameFemale");
        Animator panel = Game.Find<Animator>("Panel");
        // A score this high can afford every prop.
        manager.score = 1100000000;
        Host.Frame(Game.Dt);
        Game.Click("PropTab");
        Assert.True(panel.GetBool("Open"));
        Game.Click("prop_Heel");
        Assert.True(Game.Any("Heel").activeSelf);
        Assert.False(panel.GetBool("Open"));
        Assert.True(Game.Find<AudioManager>("GameController")._audio.isPlaying);

        Game.Click("prop_Hand");
        Assert.Contains("Female", Game.Find<Animator>("Hand").triggers);

        manager.click = 6;
        // Cleared so that only ads caused by the next purchase are counted.
        Appodeal.shown.Clear();
        Game.Click("prop_Octopus");
        Game.Frames(0.5f);
        // The prop grows over time: below 0.2 at 0.5 s and between 0.28 and 0.3 at 1.1 s.
        Assert.True(Game.Any("Octopus").transform.localScale.x < 0.2f);
        // The interstitial waits until the growth has finished.
        Assert.Empty(Appodeal.shown);
        Game.Frames(0.6f);
        Assert.InRange(Game.Any("Octopus").transform.localScale.x, 0.28f, 0.3f);
        Assert.Equal(new[] { Appodeal.INTERSTITIAL }, Appodeal.shown);
    }

    [Fact]
    public void PopupClosesResetsAndSchedulesTheReminderInTheSystemLanguage()
    {
        Game.StartIn("de-DE");
        // The second scheduled reminder carries the German text.
        Assert.Contains("Verdienen viel Geld!", LocalNotification.scheduled[1]);

        Popup popup = Game.Find<Popup>("Panel");
        Game.Click("DanceTab");
        Assert.True(Game.Find<Animator>("Panel").GetBool("Open2"));
        // The list is scrolled away from the top and a badge count is set, so that closing the
        // shop can be seen to reset both.
        Game.Any("Content1").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 300f);
        popup._addDance = 2;
        Game.Click("CloseShop");
        Assert.False(Game.Find<Animator>("Panel").GetBool("Open2"));
        Assert.Equal(0f, Game.Any("Content1").GetComponent<RectTransform>().anchoredPosition.y);
        Assert.Equal((0, 0), (popup._addDance, popup._addProp));
        Assert.False(Game.Any("Panel1").activeSelf);

        Game.Click("MenuButton");
        Assert.True(Game.Any("Settings").activeSelf);
        Assert.True(Game.Find<AudioSource>("GameController").isPlaying);
    }

    [Fact]
    public void TheHintFadesInHidesOnceEarnedAndTheBoughtHandChangesTheNotes()
    {
        IManager manager = Game.Start("GameFemale");
        SpriteRenderer hint = Game.Find<SpriteRenderer>("HandHelper");
        Game.Frames(0.5f);
        // The hint fades in to an alpha of 0.9 within 0.5 s.
        Assert.Equal(0.9f, hint.color.a, 3);
        manager.score = 1;
        Host.Frame(Game.Dt);
        // Any earned score hides the hint at once and saves hand_helper = 1.
        Assert.Equal(0f, hint.color.a);
        Assert.Equal(1, PlayerPrefs.GetInt("hand_helper"));

        Game.Click("DanceTab");
        Game.Frames(2.1f);
        Assert.False(Game.Any("HandHelper").activeSelf);
        Host.LoadScene("GameFemale");
        Host.Frame(Game.Dt);
        // The saved flag keeps the hint hidden after a reload.
        Assert.False(Game.Any("HandHelper").activeSelf);

        Game.Manager.score = 1000000000;
        Host.Frame(Game.Dt);
        Game.Click("prop_Hand");
        Game.Frames(1.1f);
        Assert.Equal("hand bought", Game.Find<SpriteRenderer>("Hand").sprite.name);
        // Buying the hand also changes the texture of every money note.
        Assert.All(GameObject.FindGameObjectsWithTag("Money"), m => Assert.Equal("note hand", m.GetComponent<MeshRenderer>().material.mainTexture.name));
    }
}
