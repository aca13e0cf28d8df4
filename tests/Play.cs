using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the example host joins it: a clean state, a scene loaded by name, then the
/// host's own commands.
/// </summary>
static class Play
{
    static Play()
    {
        Scenes.Register();
        SceneManager.Register("Empty", () => { });
    }

    /// <summary>Clean state, the save set by prepare, then the scene loaded and started.</summary>
    public static void Load(string scene, Action prepare = null)
    {
        // The scene before runs its last frame ahead of the clean state; its errors belong to its own test.
        SceneManager.LoadScene("Empty");
        try
        {
            SceneManager.RunFrame();
        }
        catch (Exception)
        {
        }
        PlayerPrefs.DeleteAll();
        UnityEngine.Time.timeScale = 1f;
        UnityEngine.Time.fixedDeltaTime = 0.02f;
        foreach (FieldInfo field in typeof(StaticVariables).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            field.SetValue(null, Activator.CreateInstance(field.FieldType));
        }
        prepare?.Invoke();
        SceneManager.LoadScene(scene);
        SceneManager.RunFrame();
        SceneManager.RunFrame();
    }

    /// <summary>A race past its countdown, the tutorial seen unless asked for.</summary>
    public static void Race(int level = 0, int car = 0, bool tutorial = false, Action prepare = null)
    {
        Load("Race", () =>
        {
            PlayerPrefs.SetInt("LevelNumber", level);
            PlayerPrefs.SetInt("CarID", car);
            PlayerPrefs.SetInt("FirstTymPlay", tutorial ? 0 : 1);
            prepare?.Invoke();
        });
        Do("wait 4.7");
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    /// <summary>What the game and the stand-ins print while the commands run.</summary>
    public static string Printed(params string[] commands) => Printed(() => Do(commands));

    public static string Printed(Action act)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static string Text(string name) => Get<Text>(name).text;

    public static bool Shown(string name) => GameObject.Find(name) != null;

    public static string ActiveScene => SceneManager.GetActiveScene().name;

    public static string LastEvent => AppsFlyer.trackedEvents[AppsFlyer.trackedEvents.Count - 1].Key;
}
