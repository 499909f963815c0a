// Stand-in for the Unity engine (UnityEngine): not the engine, no rendering and no physics. It holds
// only the members that the game's scripts and the example call, and behaves as Unity does where a
// job rests on it. Engine, at the end, is no part of Unity: it is the player loop that the host
// (the example) drives with its scene list, frames, taps, keys and trigger reports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes the object out of the loaded scene.
        public static void DestroyObject(Object obj)
        {
            Engine.objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        // As in Unity, a new object belongs to the loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // An active object of the loaded scene, by name.
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public void SendMessage(string methodName)
        {
            if (!Engine.Send(this, methodName))
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
    }

    public class Collider : Component
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // The object's AudioSource, as the old Component.audio property gave it.
        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Calls methodName after time seconds, then every repeatRate seconds, on scaled game time.
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.repeats.Add(new Engine.Repeat { behaviour = this, method = methodName, next = Engine.time + time, rate = repeatRate });
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            Console.WriteLine(gameObject.name + " plays");
        }

        public void Stop()
        {
            Console.WriteLine(gameObject.name + " stops");
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine(gameObject.name + " plays " + clip.name);
        }
    }

    public class GUIStyle
    {
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
    }

    public static class GUI
    {
        public static GUISkin skin;

        // True when the frame's tap lies inside position; the button then uses the tap up.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            if (Engine.tap is Vector3 tap && tap.x >= position.x && tap.x < position.x + position.width
                && tap.y >= position.y && tap.y < position.y + position.height)
            {
                Engine.tap = null;
                return true;
            }
            return false;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Engine.drawn.Add(image.name);
        }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }

    public static class Input
    {
        public static bool GetKey(string name)
        {
            return Engine.key == name;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static int loadedLevel;

        // The scene loads at the end of the frame, not at once.
        public static void LoadLevel(int index)
        {
            Engine.pending = index;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return prefs.GetValueOrDefault(key) is int value ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key)
        {
            return prefs.GetValueOrDefault(key) as string ?? "";
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }
    }

    // The player loop, no part of Unity: the host gives the scene list and runs the frames.
    public static class Engine
    {
        public const float frame = 0.05f;
        public static List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static List<GameObject> objects = new List<GameObject>();
        public static List<string> drawn = new List<string>();
        public static Vector3? tap;
        public static string key;
        public static bool quit;
        internal static int? pending;
        internal static double time;
        internal static List<Repeat> repeats = new List<Repeat>();

        internal class Repeat
        {
            public MonoBehaviour behaviour;
            public string method;
            public double next;
            public float rate;
        }

        public static void Load(int level)
        {
            objects.Clear();
            repeats.Clear();
            Application.loadedLevel = level;
            Console.WriteLine("scene " + level + " loaded: " + scenes[level].name);
            scenes[level].build();
        }

        // One frame: Start where not yet called, the host's events (UI clicks, triggers), Update, the
        // repeating calls that fall due, OnGUI with the frame's tap and key, then a scene load asked
        // for during the frame.
        public static void Frame(Action events)
        {
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && s.gameObject.activeInHierarchy))
            {
                script.started = true;
                Call(script, "Start");
            }
            events?.Invoke();
            foreach (MonoBehaviour script in scripts.Where(s => s.started))
                Call(script, "Update");
            time += frame * Time.timeScale;
            foreach (Repeat repeat in repeats.ToList())
            {
                while (repeat.next <= time + 1e-6 && Call(repeat.behaviour, repeat.method))
                    repeat.next += repeat.rate;
            }
            drawn.Clear();
            foreach (MonoBehaviour script in scripts.Where(s => s.started))
                Call(script, "OnGUI");
            tap = null;
            key = null;
            if (pending is int level)
            {
                pending = null;
                Load(level);
            }
        }

        // other's collider enters trigger's trigger: the scripts of both hear OnTriggerEnter.
        public static void Enter(GameObject other, GameObject trigger)
        {
            Send(trigger, "OnTriggerEnter", new Collider { gameObject = other });
            Send(other, "OnTriggerEnter", new Collider { gameObject = trigger });
        }

        // Calls the method, private ones too, on each script of the object; false when none has it.
        internal static bool Send(GameObject target, string method, params object[] args)
        {
            bool received = false;
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
                received |= Call(script, method, args);
            return received;
        }

        // Scripts of inactive objects, or of objects out of the scene, are not called.
        static bool Call(MonoBehaviour script, string method, params object[] args)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null);
            if (info == null || !script.gameObject.activeInHierarchy || !objects.Contains(script.gameObject))
                return false;
            info.Invoke(script, args);
            return true;
        }
    }
}
