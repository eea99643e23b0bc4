// Stand-in for the Unity engine (not the engine): the host's part with one scene. It keeps the
// scene's objects, calls Awake then Start once, and runs frames: Update on each enabled behaviour
// of an active object, then the coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        public static void Clear()
        {
            objects.Clear();
            coroutines.Clear();
        }

        public static void Load()
        {
            // Awake and Start reach every behaviour here, even on inactive objects or disabled
            // ones, unlike Unity, which skips Awake on an inactive object and Start on a disabled
            // script.
            MonoBehaviour[] behaviours = Behaviours(false);
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Call("Awake");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Call("Start");
            }
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours(true))
            {
                behaviour.Call("Update");
            }
            // Coroutines keep running here after their object is deactivated, unlike Unity, which
            // stops them.
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                coroutine.waitLeft -= deltaTime;
                if (coroutine.waitLeft <= 0f && !Step(coroutine))
                {
                    coroutines.Remove(coroutine);
                }
            }
        }

        internal static Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            if (Step(coroutine))
            {
                coroutines.Add(coroutine);
            }
            return coroutine;
        }

        private static bool Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                return false;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.waitLeft = wait == null ? 0f : wait.seconds;
            return true;
        }

        private static MonoBehaviour[] Behaviours(bool running)
        {
            return objects.Where(o => !running || o.activeSelf)
                .SelectMany(o => o.GetComponents<MonoBehaviour>())
                .Where(b => !running || b.enabled).ToArray();
        }
    }
}
