// Stand-in for the Unity engine: the player loop, with game time simulated in fixed frames so that
// a run repeats exactly.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const double frameTime = 0.01;
        internal static double clock;
        static int frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Routine> coroutines = new List<Routine>();

        internal record Pending(MonoBehaviour owner, string method, double due);

        internal class Routine(MonoBehaviour owner, IEnumerator body)
        {
            public readonly MonoBehaviour owner = owner;
            public readonly IEnumerator body = body;
            public int frame;
            public double time;
        }

        /// <summary>A new start: no objects, nothing pending, time 0, PlayerPrefs read again from their file.</summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            clock = 0;
            frame = 0;
            Time.timeScale = 1;
            Input.pressed = null;
            PlayerPrefs.Load();
            SceneManager.active = new Scene();
        }

        /// <summary>The key counts as pressed down during the next frame only.</summary>
        public static void Press(KeyCode key) => Input.pressed = key;

        /// <summary>One frame: Start where due, Update on active objects, then the due Invokes and coroutines.</summary>
        public static void Frame()
        {
            frame++;
            clock += frameTime * Time.timeScale;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (Running(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (Running(behaviour))
                {
                    behaviour.Call("Update");
                }
            }
            Input.pressed = null;
            foreach (Pending due in invokes.Where(p => p.due <= clock).OrderBy(p => p.due).ToList())
            {
                invokes.Remove(due);
                due.owner.Call(due.method);
            }
            foreach (Routine routine in coroutines.ToArray())
            {
                if (coroutines.Contains(routine) && routine.frame <= frame && routine.time <= clock)
                {
                    coroutines.Remove(routine);
                    Step(routine);
                }
            }
        }

        /// <summary>Runs frames until no Invoke or coroutine is pending, for at most maxSeconds of game time.</summary>
        public static void Run(float maxSeconds = 60)
        {
            double end = clock + maxSeconds;
            do
            {
                Frame();
            } while ((invokes.Count > 0 || coroutines.Count > 0) && clock < end);
        }

        /// <summary>Runs frames for this much game time.</summary>
        public static void Advance(float seconds)
        {
            double end = clock + seconds;
            while (clock < end)
            {
                Frame();
            }
        }

        static bool Running(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        internal static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                return;
            }
            if (routine.body.Current is WaitForSeconds wait)
            {
                routine.time = clock + wait.seconds;
            }
            else
            {
                routine.frame = frame + 1;
            }
            coroutines.Add(routine);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static KeyCode? pressed;

        public static bool GetKeyDown(KeyCode key) => pressed == key;
    }
}
