using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes afresh for a test, with PlayerPrefs in a temporary file.</summary>
public static class Game
{
    public const float Dt = 1f / 30f;

    public static IManager Start(string scene = "GameMale", params (string key, int value)[] prefs)
    {
        Host.Reset();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
        File.Delete(PlayerPrefs.path);
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        UnityEngine.Random.InitState(7);
        Scenes.Register();
        Host.LoadScene(scene);
        Host.Frame(Dt);
        return Manager;
    }

    /// <summary>Starts a scene with the system language of the given culture.</summary>
    public static IManager StartIn(string culture, string scene = "GameMale")
    {
        CultureInfo saved = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try { Start(scene); }
        finally { CultureInfo.CurrentUICulture = saved; }
        return Manager;
    }

    public static IManager Manager { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<IManager>(); } }

    /// <summary>The scene's object of that name, active or not.</summary>
    public static GameObject Any(string name) { return Host.objects.Find(g => g.name == name); }

    public static T Find<T>(string name) { return Any(name).GetComponent<T>(); }

    /// <summary>One press, drag and release over the banknote, three frames.</summary>
    public static void Swipe()
    {
        for (int i = 0; i < 3; i++) { User.Swipe(i); Host.Frame(Dt); }
    }

    public static void Frames(float seconds) { Host.Run(seconds, Dt); }

    /// <summary>Runs frames while the condition holds, for at most the given seconds.</summary>
    public static void While(System.Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds / Dt && condition(); i++) Host.Frame(Dt);
    }

    /// <summary>A click on the scene's UI object of that name.</summary>
    public static void Click(string name) { User.Tap(Any(name)); }

    public static GoogleAnalyticsV3 Analytics { get { return GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>(); } }
}
