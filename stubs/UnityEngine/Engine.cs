// A stand-in for the Unity engine: frames, input, time and the log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Runs the frames that Unity's player loop would run.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Action> endOfFrame = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool inFrame;

        /// <summary>Inside a frame the change waits for its end; outside one it is made at once.</summary>
        internal static void Defer(Action change)
        {
            if (inFrame) endOfFrame.Add(change);
            else change();
        }

        /// <summary>One frame of the given length, with these keys going down during it.</summary>
        public static void Frame(float seconds, params KeyCode[] keys)
        {
            Input.keysDown = keys;
            Time.deltaTime = seconds * Time.timeScale;
            var active = objects.Where(o => o.activeInHierarchy).ToList();
            foreach (var source in active.SelectMany(o => o.components.OfType<AudioSource>()))
                source.Advance(seconds);

            inFrame = true;
            var behaviours = active.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy))
                Call(behaviour, "Update");
            inFrame = false;

            Input.keysDown = new KeyCode[0];
            var changes = endOfFrame.ToList();
            endOfFrame.Clear();
            changes.ForEach(change => change());
        }

        static void Call(MonoBehaviour behaviour, string name)
        {
            var key = (behaviour.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public enum KeyCode { D, F, J, K, Escape }

    public static class Input
    {
        internal static KeyCode[] keysDown = new KeyCode[0];

        /// <summary>True during the frame in which the key went down.</summary>
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
