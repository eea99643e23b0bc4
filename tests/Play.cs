using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Fungus;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// GameManager's statics and the scene are shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene for a new game: GameManager's statics as at a new game, and a
/// PlayerPrefs file of its own (kept when a restart is asked for).
/// </summary>
internal static class Play
{
    private static readonly FieldInfo[] statics = typeof(GameManager).GetFields(BindingFlags.Static | BindingFlags.Public);
    private static readonly object[] newGame = statics.Select(f => Copy(f.GetValue(null))).ToArray();

    private static object Copy(object value)
    {
        return value is Array array ? array.Clone() : value;
    }

    public static void NewScene(string prefsFile = null)
    {
        for (int i = 0; i < statics.Length; i++)
        {
            statics[i].SetValue(null, Copy(newGame[i]));
        }
        PlayerPrefs.filePath = prefsFile ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        GameScene.Build();
    }

    /// <summary>
    /// A new game, started the way a player skips the tutorial.
    /// </summary>
    public static void StartGame(int round = 1)
    {
        NewScene();
        GameManager.GameTime[0] = round;
        Get<MenuSet>("Menu").GameStart(false);
        Player.Frame();
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static GameManager Game
    {
        get { return Get<GameManager>("Game"); }
    }

    public static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name).activeSelf;
    }

    public static string Animation(string name)
    {
        return Get<Animator>(name).state;
    }

    public static string Music
    {
        get { return Get<AudioSource>("Game").clip.name; }
    }

    public static Flowchart Flowchart
    {
        get { return Get<Flowchart>("Flowchart"); }
    }

    public static string LastBlock
    {
        get { return Flowchart.executedBlocks.LastOrDefault(); }
    }
}
