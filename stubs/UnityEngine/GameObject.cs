// Stand-in for the Unity engine: game objects, components and the MonoBehaviour calls.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        bool active = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        // The stand-in has no transform hierarchy: every object is a root.
        public bool activeInHierarchy => active;

        /// <summary>The first activation wakes the object's scripts, as a scene load does.</summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                foreach (Component component in components.ToArray())
                {
                    (component as MonoBehaviour)?.Wake();
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (active)
            {
                (component as MonoBehaviour)?.Wake();
            }
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public static GameObject Find(string name) => Engine.objects.Find(o => o.active && o.name == name);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Engine.behaviours.Add(this);
                Call("Awake");
            }
        }

        /// <summary>Calls a method of the script by name, private ones too, as the engine does.</summary>
        internal void Call(string method)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            GetType().GetMethod(method, flags)?.Invoke(this, flags | BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Pending(this, methodName, Engine.clock + time));

        /// <summary>Runs the routine up to its first yield now; the player loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine(this, routine));

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(r => r.owner == this);

        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
