// Stand-in for Unity's engine services and player loop: it calls the scripts' Awake, Start, Update and OnDestroy, and runs coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>The maximum is exclusive.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);

        public static void LogError(object message) => System.Console.WriteLine("ERROR: " + message);
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }

        public static float time { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        /// <summary>Stand-in only: the key reads as pressed in the next frame.</summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal float resumeTime;
    }

    /// <summary>Stand-in only: the engine's player loop, which the example and the tests drive a frame at a time.</summary>
    public static class PlayerLoop
    {
        private static readonly List<Component> components = new List<Component>();
        private static readonly HashSet<Component> started = new HashSet<Component>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs one frame: Start and Update of active behaviours, then the coroutines due.</summary>
        public static void RunFrame(float deltaTime = 0.1f)
        {
            Time.frameCount++;
            Time.time += deltaTime;
            foreach (Behaviour behaviour in components.OfType<Behaviour>().ToList())
            {
                if (!behaviour || !behaviour.enabled || !behaviour.gameObject.activeSelf)
                    continue;
                if (started.Add(behaviour))
                    Call(behaviour, "Start");
                Call(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (Time.frameCount >= coroutine.resumeFrame && Time.time >= coroutine.resumeTime)
                    Step(coroutine);
            }
            Input.pressed.Clear();
        }

        /// <summary>Forgets every object and coroutine, as a new scene would.</summary>
        public static void Reset()
        {
            components.Clear();
            started.Clear();
            coroutines.Clear();
            Networking.NetworkServer.objects.Clear();
        }

        internal static void Add(Component component)
        {
            components.Add(component);
            Call(component, "Awake");
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        private static void Step(Coroutine coroutine)
        {
            if (!coroutine.owner || !coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.resumeFrame = Time.frameCount + 1;
            coroutine.resumeTime = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
        }

        internal static void Call(object target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
