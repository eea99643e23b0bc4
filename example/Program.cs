// The start: builds the scene, then plays one action a line from standard input and prints what
// the player now sees that changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Fungus;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the host loop. Main builds the scene, takes a first snapshot with Look, then plays each
/// non-blank input line through Player.Act and prints Changes. A snapshot maps "object" and "object
/// what" keys to display strings. Changes diffs the new snapshot against seen, then reports only
/// the flowchart blocks and opened addresses added since the counts it keeps.
/// </summary>
public static class Program
{
    private static Dictionary<string, string> seen;
    private static int blocksSeen, urlsSeen;

    public static void Main(string[] args)
    {
        // Set before Build, so any PlayerPrefs use while the scene is built already goes to that
        // file.
        PlayerPrefs.filePath = args.Length > 0 ? args[0] : "playerprefs.txt";
        GameScene.Build();
        // Taken right after building, so the first report shows only what the actions change.
        seen = Look();
        Console.WriteLine("scene ready: " + SceneManager.Objects.Count + " objects; one action a line");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line);
            try
            {
                Player.Act(line);
            }
            catch (Exception e)
            {
                // Press calls scripts through reflection, which wraps their exceptions, so the
                // inner message is shown; the loop goes on and still prints whatever changed
                // before the failure.
                Console.WriteLine("  can't: " + ((e as TargetInvocationException)?.InnerException ?? e).Message);
            }
            foreach (string change in Changes())
            {
                Console.WriteLine("  " + change);
            }
        }
    }

    private static IEnumerable<string> Changes()
    {
        // As an iterator, this takes the new snapshot only when the caller starts enumerating, and
        // it replaces seen only after the diff is done.
        Dictionary<string, string> now = Look();
        foreach (KeyValuePair<string, string> item in now)
        {
            if (!seen.TryGetValue(item.Key, out string before) || before != item.Value)
            {
                yield return item.Key + ": " + item.Value;
            }
        }
        foreach (string key in seen.Keys.Except(now.Keys))
        {
            yield return key + ": gone";
        }
        seen = now;
        List<string> blocks = GameObject.Find("Flowchart").GetComponent<Flowchart>().executedBlocks;
        // The log only grows, so skipping the count already printed yields just the new runs;
        // openedURLs below works the same way.
        foreach (string block in blocks.Skip(blocksSeen))
        {
            yield return "block " + block;
        }
        blocksSeen = blocks.Count;
        foreach (string url in Application.openedURLs.Skip(urlsSeen))
        {
            yield return "opened " + url;
        }
        urlsSeen = Application.openedURLs.Count;
    }

    private static Dictionary<string, string> Look()
    {
        Dictionary<string, string> now = new Dictionary<string, string>();
        foreach (GameObject gameObject in SceneManager.Objects)
        {
            // Objects that share a name overwrite each other's keys, so the last one in
            // SceneManager.Objects wins.
            now[gameObject.name] = gameObject.activeSelf ? "shown" : "hidden";
            foreach ((string what, object value) in gameObject.GetComponents<Component>().SelectMany(Describe))
            {
                // Floats keep at most two decimals, so 0.3333 prints as 0.33 and 1 as 1; null
                // prints as -.
                now[gameObject.name + " " + what] = value is float number ? number.ToString("0.##", CultureInfo.InvariantCulture) : value?.ToString() ?? "-";
            }
        }
        foreach (UnityEngine.Audio.AudioMixer mixer in GameScene.mixers)
        {
            now[mixer.name] = mixer.ToString();
        }
        return now;
    }

    private static IEnumerable<(string, object)> Describe(Component component)
    {
        switch (component)
        {
            case Text text:
                return new (string, object)[] { ("text", text.text), ("color", text.color) };
            case Image image:
                return new (string, object)[] { ("sprite", image.sprite?.name), ("color", image.color) };
            case Slider slider:
                return new (string, object)[] { ("value", slider.value) };
            case SpriteRenderer renderer:
                return new (string, object)[] { ("sprite", renderer.sprite?.name), ("color", renderer.color), ("enabled", renderer.enabled) };
            case Animator animator:
                return new (string, object)[] { ("animation", animator.state), ("trigger", animator.trigger), ("animator on", animator.enabled) };
            // RectTransform must come before Transform, because the first matching case wins.
            case RectTransform rect:
                return new (string, object)[] { ("anchoredPosition", rect.anchoredPosition) };
            case Transform transform:
                return new (string, object)[] { ("position", transform.position) };
            case Camera camera:
                return new (string, object)[] { ("size", camera.orthographicSize) };
            case AudioSource source:
                return new (string, object)[] { ("music", source.clip?.name) };
            case Writer writer:
                return new (string, object)[] { ("writingSpeed", writer.writingSpeed) };
            // Only the tween's presence is reported, so when iTween.Stop destroys it, the key
            // "Tween tween" prints as gone.
            case iTween:
                return new (string, object)[] { ("tween", "running") };
        }
        return new (string, object)[0];
    }
}
