// The host's part, as Unity would do it from the game's scene: creates the objects, fills every
// serialized field (shared parts with the one object, the rest with blank placeholders named
// after object, field and index), then calls Awake and Start.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Fungus;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds the game's scene from code. Build first makes the fixed objects, then one object for each
/// entry of scripts and houses, wires a few links by hand, and then calls Fill on every script.
/// Fill gives each empty serialized reference field a value through Make. Make returns the
/// component registered by Share for the field's exact type; otherwise it returns a placeholder
/// cached under its dotted name, so two fields asking for the same name get the same object. Build
/// empties these tables at its start.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Each entry becomes an object of that name carrying the script. Build reaches the scripts by
    /// their place in this list (behaviours[0] is MenuSet, [4] SeeEndSet, [13] StopTweens), so
    /// reordering the list means changing those indices.
    /// </summary>
    private static readonly (string name, Type script)[] scripts =
    {
        ("Menu", typeof(MenuSet)), ("Calendar", typeof(UIManager)), ("Save", typeof(Saveui)),
        ("SaveOrLoad", typeof(SaveOrLoad)), ("Ending", typeof(SeeEndSet)), ("Ball", typeof(FutureBall)),
        ("Trophy", typeof(ValueSet)), ("Teach", typeof(teach)), ("Set", typeof(Set)), ("Npc", typeof(NpcFuntionUI)),
        ("Gril", typeof(GrilScore)), ("Power", typeof(PowerScore)), ("JobTrain", typeof(JobTrainFun)),
        ("StopTweens", typeof(StopTweens)),
    };

    // Object name, shown name, work moments (1 morning, 2 noon, 3 evening) and closed weekdays
    // (1 Monday to 7 Sunday), read off NpcFuntionUI's texts; the work houses' homeNumber is their
    // place here.
    private static readonly (string name, string houseName, string moments, string closed)[] houses =
    {
        ("8-12", "8-12", "123", ""), ("Coffee", "潮巴客", "12", "125"), ("Acer", "滑碩", "13", "15"),
        ("Rock Bot", "石板鍋", "23", "14"), ("BlackCow", "紅牛運輸", "13", "2"), ("Book", "踏腳石", "12", "235"),
        ("Publishing", "角端文創", "23", "34"), ("Unicorn", "維多利亞", "123", "346"), ("RedOcean", "水工鳥水每", "12", "67"),
        ("Job Training_1", "輕鬆打工", "123", ""), ("Job Training_2", "打工練習場", "123", ""),
        ("Job Training_3", "進階打工練習場", "123", ""),
    };

    // Sizes of the arrays that their scripts declare without one.
    private static readonly Dictionary<string, int> arraySizes = new Dictionary<string, int>
    {
        { "Trophy", 16 }, { "Power", 6 }, { "Calendar", 3 }, { "Ending", 12 },
    };

    /// <summary>
    /// Keyed by the static type given to Share, so a field gets the shared component only when its
    /// declared type is exactly that type.
    /// </summary>
    private static readonly Dictionary<Type, object> shared = new Dictionary<Type, object>();
    /// <summary>
    /// Placeholders stored by dotted name (object.field or object.field[i]), so asking for a name
    /// twice gives the same object.
    /// </summary>
    private static readonly Dictionary<string, object> placeholders = new Dictionary<string, object>();

    public static readonly List<AudioMixer> mixers = new List<AudioMixer>();

    public static void Build()
    {
        SceneManager.Clear();
        shared.Clear();
        placeholders.Clear();
        mixers.Clear();

        GameObject game = new GameObject("Game");
        game.AddComponent<AudioSource>();
        GameManager gameManager = Share(game.AddComponent<GameManager>());
        // Each array is indexed by date, so date 2 sets workDay_Dec[2]; only dates up to 31 fit
        // the 32 entries.
        MarkWorkdays(gameManager.workDay_Dec, 2, 9, 16, 23);
        MarkWorkdays(gameManager.workDay_Jan, 6, 13, 20);
        MarkWorkdays(gameManager.workDay_Feb, 3, 10, 17);
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(-0.6f, 1, -10);
        new GameObject("SayDialog").AddComponent<Writer>();
        new GameObject("MainUI").SetActive(false);
        GameObject flowchart = new GameObject("Flowchart");
        Share(flowchart.AddComponent<Flowchart>());
        TouchMove touchMove = Share(new GameObject("TouchMove").AddComponent<TouchMove>());
        touchMove.Boundray_Left = -5f;
        touchMove.Boundray_Right = 5f;
        new GameObject("Tween").AddComponent<iTween>();

        Component[] behaviours = scripts.Select(s => AddScript(s.name, s.script)).ToArray();
        // The casts key the table on MenuSet and SaveOrLoad; sharing the bare Component would key
        // it on Component, which no field type would match.
        Share((MenuSet)behaviours[0]);
        Share((SaveOrLoad)behaviours[3]);
        SetField(behaviours[4], "MainUI", GameObject.Find("MainUI"));
        SetField(behaviours[4], "menuAnim", behaviours[0].GetComponent<Animator>());
        SetField(behaviours[0], "futureBall", behaviours[5].gameObject);
        // Make caches by this name, so a JobTrain field named unlockTrophy_Button, if still empty
        // when Fill reaches it, gets this same hidden object.
        SetField(behaviours[6], "unlockTrophy_Button", Make(typeof(GameObject), "JobTrain.unlockTrophy_Button"));
        ((PowerScore)behaviours[11]).speed = 1f;
        // ExecuteBlock looks blocks up by BlockName among the flowchart's Block components, so
        // running "Stop Tweens" runs the StopTweens command.
        Block stopTweens = flowchart.AddComponent<Block>();
        stopTweens.BlockName = "Stop Tweens";
        stopTweens.CommandList.Add((StopTweens)behaviours[13]);

        // Select's indexed overload passes each house's place in houses as AddHouse's index.
        WorkHouse[] allHouse = houses.Select(AddHouse).ToArray();
        SetField(behaviours[0], "allHouse", allHouse);
        foreach (WorkHouse house in allHouse)
        {
            // Every house uses the same label, so an empty field gets one placeholder shared by
            // all twelve houses, not one per house.
            Fill(house, "House");
        }
        // Filling comes after all the Share and SetField calls above, because Fill leaves set
        // fields alone and Make must already know the shared components.
        for (int i = 0; i < scripts.Length; i++)
        {
            Fill(behaviours[i], scripts[i].name);
        }
        Fill(gameManager, "Game");
        SceneManager.Load();
    }

    private static T Share<T>(T component)
    {
        shared[typeof(T)] = component;
        return component;
    }

    private static void MarkWorkdays(bool[] workDays, params int[] dates)
    {
        foreach (int date in dates)
        {
            workDays[date] = true;
        }
    }

    private static Component AddScript(string name, Type script)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<Animator>();
        return gameObject.AddComponent(script);
    }

    private static WorkHouse AddHouse((string name, string houseName, string moments, string closed) house, int index)
    {
        GameObject gameObject = new GameObject(house.name);
        gameObject.transform.position = new Vector3(index - 6f, 0, 0);
        // The HouseOpen animation calls LockView, as its clip's event does.
        gameObject.AddComponent<Animator>().events["HouseOpen"] = "LockView";
        gameObject.AddComponent<SpriteRenderer>();
        WorkHouse workHouse = gameObject.AddComponent<WorkHouse>();
        // The nine work houses get 0 to 8, and the three training houses get -1.
        workHouse.homeNumber = index < 9 ? index : -1;
        SetField(workHouse, "houseName", house.houseName);
        SetField(workHouse, "workMoment", Flags(house.moments, 4));
        SetField(workHouse, "weekDay", Flags(house.closed, 8));
        return workHouse;
    }

    /// <summary>
    /// Each digit sets that index: "125" with size 8 sets 1, 2 and 5. Index 0 stays false, an empty
    /// string gives all false, and a digit at or above size throws.
    /// </summary>
    private static bool[] Flags(string digits, int size)
    {
        bool[] flags = new bool[size];
        foreach (char digit in digits)
        {
            flags[digit - '0'] = true;
        }
        return flags;
    }

    private static void SetField(object target, string name, object value)
    {
        // Only non-public instance fields are looked up; a public or unknown name gives null from
        // GetField, and the call then throws.
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Fills each serialized field still empty, and each empty entry of a serialized array.
    /// </summary>
    private static void Fill(Component script, string label)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            Type type = field.FieldType;
            // Only public or SerializeField fields are filled, and never value types or arrays of
            // them, such as GameManager's bool workday arrays.
            if (!(field.IsPublic || field.IsDefined(typeof(SerializeField))) || (type.GetElementType() ?? type).IsValueType)
            {
                continue;
            }
            string name = label + "." + field.Name;
            if (!type.IsArray)
            {
                // A field already set, by its initializer or by Build, keeps its value; a string
                // field gets its own dotted name.
                field.SetValue(script, field.GetValue(script) ?? Make(type, name));
                continue;
            }
            // A missing array is made with the size listed for this label in arraySizes; a label
            // not listed there throws.
            Array array = (Array)field.GetValue(script) ?? Array.CreateInstance(type.GetElementType(), arraySizes[label]);
            for (int i = 0; i < array.Length; i++)
            {
                // Entries are named by index, so GameManager's 33-entry bgm gets clips named
                // Game.bgm[0] to Game.bgm[32].
                array.SetValue(array.GetValue(i) ?? Make(type.GetElementType(), name + "[" + i + "]"), i);
            }
            field.SetValue(script, array);
        }
    }

    private static object Make(Type type, string name)
    {
        if (shared.TryGetValue(type, out object one))
        {
            return one;
        }
        if (type == typeof(string))
        {
            return name;
        }
        if (type == typeof(AnimationCurve))
        {
            // A fresh curve on each call, falling from 1 at time 0 to 0 at time 1.
            return new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 0f));
        }
        if (!placeholders.TryGetValue(name, out object made))
        {
            made = Placeholder(type, name);
            placeholders[name] = made;
        }
        return made;
    }

    private static object Placeholder(Type type, string name)
    {
        if (type == typeof(GameObject))
        {
            // Unlike the Transform and component placeholders below, a GameObject placeholder
            // starts hidden.
            GameObject hidden = new GameObject(name);
            hidden.SetActive(false);
            return hidden;
        }
        if (type == typeof(Transform))
        {
            return new GameObject(name).transform;
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            return new GameObject(name).AddComponent(type);
        }
        // Any other type is created through its parameterless constructor and cast to an engine
        // object, such as an AudioClip, then given the dotted name.
        UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        if (asset is AudioMixer mixer)
        {
            mixers.Add(mixer);
        }
        return asset;
    }
}
