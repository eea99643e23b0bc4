// The host's part for a player: turns one line of input into what the engine does with a press, a
// tap, a drag or the passing of time, then runs a frame.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    public const float FrameTime = 1f / 30f;

    /// <summary>
    /// One action: "tap house", "drag x0 y0 x1 y1", "slide slider value", "wait seconds" or
    /// "object method [argument]".
    /// </summary>
    public static void Act(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "tap":
                Tap(rest);
                break;
            case "drag":
                float[] points = rest.Split(' ').Select(Number).ToArray();
                Drag(new Vector2(points[0], points[1]), new Vector2(points[2], points[3]));
                break;
            case "slide":
                int space = rest.LastIndexOf(' ');
                Find(rest.Substring(0, space)).GetComponent<Slider>().value = Number(rest.Substring(space + 1));
                break;
            case "wait":
                Wait(Number(rest));
                break;
            default:
                string[] call = (rest ?? "").Split(' ', 2);
                Press(words[0], call[0], call.Length > 1 ? call[1] : null);
                break;
        }
        Frame();
    }

    public static void Frame()
    {
        SceneManager.Frame(FrameTime);
    }

    public static void Wait(float seconds)
    {
        for (float waited = 0f; waited < seconds; waited += FrameTime)
        {
            Frame();
        }
    }

    public static void Tap(string house)
    {
        Find(house).SendMessage("OnMouseDown");
    }

    /// <summary>
    /// A one-finger drag between two screen points, over a few frames.
    /// </summary>
    public static void Drag(Vector2 from, Vector2 to)
    {
        const int steps = 5;
        Touch(TouchPhase.Began, from, from, new Vector2(0f, 0f));
        Vector2 last = from;
        for (int step = 1; step <= steps; step++)
        {
            Vector2 position = new Vector2(Mathf.Lerp(from.x, to.x, step / (float)steps), Mathf.Lerp(from.y, to.y, step / (float)steps));
            Touch(TouchPhase.Moved, position, from, position - last);
            last = position;
        }
        Touch(TouchPhase.Ended, to, from, new Vector2(0f, 0f));
        Input.touches = new Touch[0];
    }

    private static void Touch(TouchPhase phase, Vector2 position, Vector2 rawPosition, Vector2 deltaPosition)
    {
        Input.touches = new[] { new Touch { phase = phase, position = position, rawPosition = rawPosition, deltaPosition = deltaPosition } };
        Frame();
    }

    /// <summary>
    /// A button: calls the public method of that name on the object, with the argument converted to
    /// its parameter's type.
    /// </summary>
    public static void Press(string objectName, string methodName, string argument)
    {
        int count = argument == null ? 0 : 1;
        foreach (MonoBehaviour behaviour in Find(objectName).GetComponents<MonoBehaviour>())
        {
            MethodInfo method = behaviour.GetType().GetMethods()
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == count);
            if (method != null)
            {
                object[] arguments = method.GetParameters()
                    .Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                method.Invoke(behaviour, arguments);
                return;
            }
        }
        throw new MissingMethodException(objectName + " has no button " + methodName + " taking " + count + " argument(s)");
    }

    private static GameObject Find(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException("no object named " + name);
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
