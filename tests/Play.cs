using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the host's scenes and runs the host's commands.</summary>
public static class Play
{
    public static void Start(string scene = "Main", bool wipe = true)
    {
        Scenes.Register();
        Engine.Out = TextWriter.Null;
        if (wipe)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
        }
        Engine.Start(scene);
    }

    /// <summary>Quits, saving the prefs as quitting does, and starts again.</summary>
    public static void Restart(string scene = "Main")
    {
        Engine.Quit();
        Start(scene, false);
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    public static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();

    public static string Said(string panel = "") => Get<Text>(panel + "DialogueText").text;

    public static List<string> Carried => Singleton<Player>.Instance.bag.Belongings.Select(item => item.name).ToList();

    public static CloseUpSceneMgr Flags => Singleton<CloseUpSceneMgr>.Instance;

    /// <summary>Puts an item into the bag, as finding it elsewhere in the game would.</summary>
    public static void Give(params string[] items)
    {
        foreach (string item in items)
            Singleton<Player>.Instance.bag.AddItem(Object.FindObjectsOfType<GameObj>(true).First(g => g.key == item), false);
    }
}
