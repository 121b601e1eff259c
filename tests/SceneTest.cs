using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Firebase.RemoteConfig;
using UnityEngine;
using Xunit;

// The engine's state is static (scene, Time, PlayerPrefs, the injector), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared scene, PlayerPrefs and injector, as a new run of the game does,
/// and reads what the game logs.
/// </summary>
public abstract class SceneTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    static SceneTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"));
    }

    protected SceneTest()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Environment.SetEnvironmentVariable("REMOTE_CONFIG_FILE", null);
        FirebaseRemoteConfig.Settings.IsDeveloperMode = false;
        PlayerLoop.ClearScene();
        PlayerPrefs.DeleteAll();
        ForgetLoadedCities();
        StationInjector.the = new StationInjector();
        ConfigPrefsController.pandemoniumActivated = false;
        Console.SetOut(output);
    }

    protected string[] Log
    {
        get { return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries); }
    }

    /// <summary>
    /// PlayerPrefsController reads the conquered cities once a run; this starts a new run.
    /// </summary>
    protected static void ForgetLoadedCities()
    {
        typeof(PlayerPrefsController).GetField("citiesConquered", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
