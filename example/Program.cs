using System;
using UnityEngine;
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
        float seconds = args.Length > 1 ? float.Parse(args[1]) : 90f;
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        Host.LoadScene(scene);
        Console.WriteLine("Scene " + Application.loadedLevelName);

        int frame = 0;
        Host.Run(seconds, 1f / 30f, () =>
        {
            User.Swipe(frame++);
            if (frame % 30 == 0) Print(frame / 30);
        });
        PlayerPrefs.Save();
    }

    static void Print(int second)
    {
        GameObject camera = GameObject.FindWithTag("MainCamera");
        if (camera == null || camera.GetComponent<IManager>() == null) return;
        IManager manager = camera.GetComponent<IManager>();
        Console.WriteLine(second + " s: " + ((GameObject)manager.Get("_objScore")).GetComponent<Text>().text
            + "  " + manager.perSecond.GetComponent<Text>().text);
    }
}

/// <summary>A player who swipes the banknote ten times a second: press, drag up, release.</summary>
public static class User
{
    public static void Swipe(int frame)
    {
        GameObject note = GameObject.Find("Banknote");
        GameObject camera = GameObject.FindWithTag("MainCamera");
        if (note == null || camera == null) return;
        Vector3 screen = camera.GetComponent<Camera>().WorldToScreenPoint(note.transform.position);
        int step = frame % 3;
        Host.mousePosition = new Vector3(screen.x, screen.y + (step == 1 ? 30f : 0f), 0f);
        Host.mouseButtons[0] = step < 2;
    }
}
