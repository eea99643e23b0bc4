// Stand-in for the Unity engine (not the engine): nothing is drawn; sprites, renderers, the camera
// and animators only keep what the scripts set, for the host to show.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public int pixelWidth { get; set; } = 1920;

        public int pixelHeight { get; set; } = 1080;

        /// <summary>
        /// The camera on the object named "Main Camera".
        /// </summary>
        public static Camera main
        {
            get { return GameObject.Find("Main Camera")?.GetComponent<Camera>(); }
        }

        /// <summary>
        /// Maps screen pixels to world units around the camera, orthographically: the screen's
        /// height spans twice orthographicSize.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2f * orthographicSize / pixelHeight;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - pixelWidth / 2f) * unitsPerPixel,
                centre.y + (position.y - pixelHeight / 2f) * unitsPerPixel, centre.z + position.z);
        }
    }

    /// <summary>
    /// Keeps the state last played and the trigger last set. A state listed in events sends its
    /// method to the object when played, as an animation clip's event does.
    /// </summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, string> events = new Dictionary<string, string>();

        public string state { get; private set; }

        public string trigger { get; private set; }

        public void Play(string stateName)
        {
            state = stateName;
            if (events.TryGetValue(stateName, out string methodName))
            {
                gameObject.SendMessage(methodName);
            }
        }

        public void SetTrigger(string name)
        {
            trigger = name;
        }
    }

    public struct Keyframe
    {
        public float time, value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    /// <summary>
    /// Evaluates linearly between its keys, and holds the end keys' values beyond them.
    /// </summary>
    public class AnimationCurve
    {
        private readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys.OrderBy(k => k.time).ToArray();
        }

        public float Evaluate(float time)
        {
            Keyframe before = keys.LastOrDefault(k => k.time <= time, keys[0]);
            Keyframe after = keys.FirstOrDefault(k => k.time >= time, keys[keys.Length - 1]);
            if (after.time == before.time)
            {
                return before.value;
            }
            return Mathf.Lerp(before.value, after.value, (time - before.time) / (after.time - before.time));
        }
    }
}
