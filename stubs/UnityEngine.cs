// Stand-in for the Unity engine: only the types and members that the scripts call, so that they build
// and run outside Unity. Engine is the host's side: it drops the scene and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Unity's FindObjectOfType skips inactive objects; this stub also returns components on
        /// inactive GameObjects, in the order they were created.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.all.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<MonoBehaviour> components = new List<MonoBehaviour>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        /// <summary>
        /// Unity runs Awake inside AddComponent when the object is active; this stub defers Awake
        /// to the next Engine.Frame or SetActive(true).
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            foreach (MonoBehaviour component in components)
            {
                if (value)
                {
                    component.Wake();
                }
                else
                {
                    component.routines.Clear();
                }
            }
        }
    }

    public class MonoBehaviour : Object
    {
        internal bool awake, started;
        internal List<IEnumerator> routines = new List<IEnumerator>();

        public GameObject gameObject { get; internal set; }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add(routine);
            }
        }

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        internal void Wake()
        {
            if (!awake && gameObject.activeSelf)
            {
                awake = true;
                Call("Awake");
            }
        }

        internal void Step()
        {
            foreach (IEnumerator routine in routines.ToArray())
            {
                WaitForSecondsRealtime wait = routine.Current as WaitForSecondsRealtime;
                if ((wait == null || wait.until <= Time.realtime) && !routine.MoveNext())
                {
                    routines.Remove(routine);
                }
            }
        }
    }

    public class WaitForSecondsRealtime
    {
        internal double until;

        /// <summary>
        /// The wait is counted in simulated frames of 1/60 s, not in wall-clock time as in Unity.
        /// </summary>
        public WaitForSecondsRealtime(float time)
        {
            until = Time.realtime + time;
        }
    }

    /// <summary>
    /// Only three key codes exist here, far fewer than in Unity's KeyCode.
    /// </summary>
    public enum KeyCode { A, J, Escape }

    public static class Input
    {
        internal static KeyCode[] held = new KeyCode[0], last = new KeyCode[0];

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return last.Contains(key) && !held.Contains(key);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        internal static double realtime;
    }

    public static class Debug
    {
        // Unity sets it in the editor and development builds; here the host does.
        public static bool isDebugBuild;

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Load()
        {
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
        }

        static void Save(Dictionary<string, int> values)
        {
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }

        public static int GetInt(string key)
        {
            int value;
            return Load().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Load();
            values[key] = value;
            Save(values);
        }

        public static void DeleteAll()
        {
            Save(new Dictionary<string, int>());
        }
    }

    public static class Engine
    {
        public static void Clear()
        {
            GameObject.all.Clear();
            Input.held = Input.last = new KeyCode[0];
        }

        public static void Frame(params KeyCode[] held)
        {
            Input.last = Input.held;
            Input.held = held;
            Time.realtime += 1.0 / 60;
            List<MonoBehaviour> live = GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).ToList();
            live.ForEach(c => c.Wake());
            foreach (MonoBehaviour c in live.Where(c => !c.started))
            {
                c.started = true;
                c.Call("Start");
            }
            foreach (MonoBehaviour c in live.Where(c => c.gameObject.activeSelf))
            {
                c.Call("Update");
            }
            foreach (MonoBehaviour c in live.Where(c => c.gameObject.activeSelf))
            {
                c.Step();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Object
    {
    }

    public class Text : Object
    {
        public string text;
    }

    public class Image : Object
    {
        public float fillAmount;
    }
}
