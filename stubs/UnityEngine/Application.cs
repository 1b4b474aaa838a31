// Stand-in for the Unity engine (not available here): saved settings, level loading, and the host's
// part: the scene's objects, the builder registered for each level, and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();

        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
    }

    public static class Application
    {
        public static int loadedLevel;

        /// <summary>Ends the current scene at once and builds level n; with no builder for it the scene stays empty.</summary>
        public static void LoadLevel(int index)
        {
            foreach (var o in Host.objects.ToList())
                Object.Destroy(o);
            loadedLevel = index;
            if (Host.levels.TryGetValue(index, out var build))
                build();
        }
    }

    public static class Host
    {
        public static readonly Dictionary<int, Action> levels = new();
        public static readonly List<GameObject> objects = new();
        public static readonly List<Component> components = new();
        /// <summary>What the last frame drew and printed; the sounds played since the host's part last cleared them.</summary>
        public static readonly List<string> drawn = new(), log = new(), sounds = new();
        /// <summary>Scaled seconds since the program began.</summary>
        internal static double time;

        /// <summary>
        /// One frame: Start for every component not yet started, then FixedUpdate (not while timeScale is 0),
        /// Update, due coroutines and OnGUI, each over the components in the order they were added.
        /// </summary>
        public static void Frame()
        {
            drawn.Clear();
            log.Clear();
            time += Time.deltaTime;
            var all = components.ToList();
            foreach (var body in all.OfType<Rigidbody>())
                body.force = default;
            foreach (var behaviour in all.OfType<MonoBehaviour>())
                if (!behaviour.started && behaviour.gameObject.Live)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            if (Time.timeScale != 0)
                all.ForEach(component => Send(component, "FixedUpdate"));
            all.ForEach(component => Send(component, "Update"));
            foreach (var behaviour in all.OfType<MonoBehaviour>())
                foreach (var waiting in behaviour.routines.ToList())
                    if (waiting.due <= time + 1e-4 && behaviour.gameObject.Live)
                    {
                        behaviour.routines.Remove(waiting);
                        behaviour.StartCoroutine(waiting.routine);
                    }
            foreach (var component in all)
            {
                GUI.angle = 0;
                Send(component, "OnGUI");
            }
            GUI.click = null;
        }

        /// <summary>Calls the component's method of that name, public or not, if it has one and its object is live.</summary>
        public static void Send(Component component, string message, object value = null)
        {
            var method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && component.gameObject.Live)
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }
}
