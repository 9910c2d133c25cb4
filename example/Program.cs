using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: loads a game scene as the Unity player would, runs it at 30 frames a second while a
/// simulated user swipes the banknote, and prints what the screen shows once a simulated second.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "GameMale";
        float seconds = args.Length > 1 ? float.Parse(args[1]) : 135f;
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        Host.LoadScene("Preloader");

        int frame = 0;
        string shown = null;
        Host.Run(seconds, 1f / 30f, () =>
        {
            if (shown != Application.loadedLevelName) Console.WriteLine((frame / 30f).ToString("F1") + " s: scene " + (shown = Application.loadedLevelName));
            User.OpenGame(scene);
            GameObject loading = GameObject.Find("LoadText");
            if (loading != null && loading.GetComponent<Text>().text != null) Console.WriteLine((frame / 30f).ToString("F1") + " s: " + loading.GetComponent<Text>().text);
            CountCollected();
            ShowModes(frame);
            User.Swipe(frame++);
            if (frame % 30 == 0) Print(frame / 30);
        });
        PlayerPrefs.Save();
    }

    static readonly HashSet<Bill> falling = new HashSet<Bill>();
    static int collected;

    /// <summary>A bill that stops falling while it is still in the scene was collected.</summary>
    static void CountCollected()
    {
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("Kupyra"))
        {
            Bill bill = go.GetComponent<Bill>();
            if (bill.activ) falling.Add(bill);
            else if (falling.Remove(bill)) collected++;
        }
    }

    /// <summary>When each of what the screen shows began, while it shows.</summary>
    static readonly Dictionary<string, float> showing = new Dictionary<string, float>();

    static void ShowModes(int frame)
    {
        IManager manager = Manager();
        // Once the game screen shows its read-outs, that is once the scene has started.
        if (manager == null || manager.perSecond.GetComponent<Text>().text == null) return;
        Show(frame, "the turbo sweep", GameObject.Find("Packman") != null || GameObject.Find("Truck") != null);
        Show(frame, "the truck's ride at 500", GameObject.Find("BonusTruck") != null);
        Show(frame, "a dance cutscene", manager.demoMode);
    }

    static void Show(int frame, string what, bool now)
    {
        if (showing.ContainsKey(what) == now) return;
        string time = (frame / 30f).ToString("F1") + " s: ";
        if (now) { showing[what] = Time.time; Console.WriteLine(time + what + " starts"); return; }
        Console.WriteLine(time + what + " ends after " + (Time.time - showing[what]).ToString("F1") + " s");
        showing.Remove(what);
    }

    /// <summary>The game scene's IManager, on its camera.</summary>
    static IManager Manager()
    {
        GameObject camera = GameObject.FindWithTag("MainCamera");
        return camera == null ? null : camera.GetComponent<IManager>();
    }

    static void Print(int second)
    {
        IManager manager = Manager();
        if (manager == null) return;
        Console.WriteLine(second + " s: " + ((GameObject)manager.Get("_objScore")).GetComponent<Text>().text
            + "  " + manager.perSecond.GetComponent<Text>().text + "  bills collected: " + collected);
    }
}

/// <summary>A player who taps through the menus into a game, then swipes the banknote ten times a
/// second: press, drag up, release.</summary>
public static class User
{
    static float next;
    static string seen;

    /// <summary>A click on a UI object, as the event system gives it.</summary>
    public static void Tap(GameObject go)
    {
        ExecuteEvents.Execute<IPointerClickHandler>(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
    }

    /// <summary>Half a second after each scene shows, taps Start in the preloader and the game's button in the menu.</summary>
    public static void OpenGame(string scene)
    {
        if (seen != Application.loadedLevelName) { seen = Application.loadedLevelName; next = Time.time + 0.5f; }
        string button = seen == "Preloader" ? "Start" : seen == "MainMenu" ? "Play " + scene : null;
        GameObject go = button == null ? null : GameObject.Find(button);
        if (go == null || GameObject.Find("Loading " + scene) != null || Time.time < next) return;
        Tap(go);
        Console.WriteLine("The user taps " + button);
    }

    /// <summary>Where a world point shows on the screen: the main camera's ScreenToWorldPoint turned round,
    /// at its 100 pixels a world unit.</summary>
    public static Vector3 ScreenPoint(Vector3 world)
    {
        Vector3 corner = GameObject.FindWithTag("MainCamera").GetComponent<Camera>().ScreenToWorldPoint(Vector3.zero);
        return new Vector3((world.x - corner.x) * 100f, (world.y - corner.y) * 100f, 0f);
    }

    static float gameStart = -1f;
    static bool rewarded, danced;

    /// <summary>Swipes, except from 50 s to 67 s into the game, when the user rests and then asks for a rewarded video;
    /// at 70 s opens the shop's dance tab and buys the first dance.</summary>
    public static void Swipe(int frame)
    {
        GameObject note = GameObject.Find("Banknote");
        if (note == null) return;
        if (gameStart < 0f) gameStart = Time.time;
        float played = Time.time - gameStart;
        if (played >= 50f && played < 67f) { Host.mouseButtons[0] = false; return; }
        if (played >= 67f && !rewarded)
        {
            rewarded = true;
            Console.WriteLine("The user taps the rewarded video button");
            Tap(GameObject.Find("RewardButton"));
        }
        if (played >= 70f && !danced)
        {
            danced = true;
            string dance = Application.loadedLevelName == "GameMale" ? "anim01" : "female_anim01";
            Console.WriteLine("The user taps the dance tab and the first dance, " + dance);
            Tap(GameObject.Find("DanceTab"));
            Tap(GameObject.Find(dance));
        }
        Vector3 screen = ScreenPoint(note.transform.position);
        int step = frame % 3;
        Host.mousePosition = new Vector3(screen.x, screen.y + (step == 1 ? 30f : 0f), 0f);
        Host.mouseButtons[0] = step < 2;
    }
}
