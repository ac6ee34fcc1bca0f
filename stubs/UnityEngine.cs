// Stand-in for the Unity engine (UnityEngine). It is not Unity: it holds only the members that the
// scripts in src/, the example and the tests call, working as the scripts expect, and the host's
// side (Scene: the scene's objects and one frame of the player loop) that the engine would run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        // Carried out at the end of the frame in which Time.time reaches the given delay.
        public static void Destroy(Object obj, float t = 0f)
        {
            Scene.due.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        /// <summary>
        /// The rotation argument is ignored, unlike in Unity, which gives the clone that rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            if (source != null)
            {
                return (T)(Object)source.Clone(position);
            }
            source = ((Component)(Object)original).gameObject;
            return (T)(Object)source.Clone(position).components[source.components.IndexOf((Component)(Object)original)];
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Scene.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Scene.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null && activeSelf)
            {
                script.Call("Awake");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// This only sets the flag. Unlike in Unity, activating an object here never runs the Awake
        /// that AddComponent skipped while the object was inactive.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public static GameObject Find(string name)
        {
            return Scene.objects.FirstOrDefault(g => g.activeSelf && g.name == name);
        }

        /// <summary>
        /// In this stub any tag simply matches or gives null, unlike Unity, which throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Scene.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);
        }

        /// <summary>
        /// A script without the method is skipped silently, whereas Unity's SendMessage by default
        /// logs an error when no component receives the message.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Call(methodName, value);
            }
        }

        internal override void DestroyNow()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            Scene.objects.Remove(this);
        }

        // Copies every component with its fields; a field that points at this object or one of its
        // components points at the clone's own.
        internal GameObject Clone(Vector3 position)
        {
            GameObject clone = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
            Dictionary<object, object> own = new Dictionary<object, object> { { this, clone }, { transform, clone.transform } };
            foreach (Component c in components.Where(c => c != transform))
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                copy.gameObject = clone;
                clone.components.Add(copy);
                own[c] = copy;
            }
            foreach (Component c in components)
            {
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    if (t == typeof(MonoBehaviour))
                    {
                        continue;
                    }
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        f.SetValue(own[c], value != null && own.ContainsKey(value) ? own[value] : value);
                    }
                }
            }
            clone.transform.position = position;
            if (clone.activeSelf)
            {
                clone.components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Call("Awake"));
            }
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        // Runs at once to the first yield; after `yield return null` it goes on in the next frame.
        public void StartCoroutine(IEnumerator routine)
        {
            // The yielded value is ignored, so every step waits one frame, unlike in Unity, where
            // yielding a WaitForSeconds waits for that time.
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        // Messages are found by name, private or not, as the engine finds them.
        internal void Call(string method, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
            }
        }

        internal bool Live
        {
            get { return enabled && !destroyed && gameObject.activeSelf; }
        }
    }

    /// <summary>
    /// The host's side: what the engine's player loop does each frame, for the example and tests.
    /// </summary>
    public static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();

        public static void Clear()
        {
            objects.Clear();
            due.Clear();
        }

        /// <summary>
        /// One frame of the given length: Start once before the first Update, Update, coroutines,
        /// LateUpdate, then the Destroys that are due. Inactive objects get no calls.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> scripts = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour s in scripts.Where(s => s.Live))
            {
                if (!s.started)
                {
                    s.started = true;
                    s.Call("Start");
                }
                s.Call("Update");
            }
            foreach (MonoBehaviour s in scripts)
            {
                foreach (IEnumerator routine in s.coroutines.ToList().Where(r => s.Live))
                {
                    if (!routine.MoveNext())
                    {
                        s.coroutines.Remove(routine);
                    }
                }
            }
            foreach (MonoBehaviour s in scripts.Where(s => s.Live))
            {
                s.Call("LateUpdate");
            }
            foreach (KeyValuePair<Object, float> d in due.Where(d => d.Value <= Time.time).ToList())
            {
                due.Remove(d);
                d.Key.DestroyNow();
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class PlayerPrefs
    {
        // Plain key=value lines in the current directory, so a user can edit them by hand.
        const string FileName = "playerprefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, string>();
                    foreach (string line in File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0])
                    {
                        int i = line.IndexOf('=');
                        if (i > 0)
                        {
                            prefs[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                        }
                    }
                }
                return prefs;
            }
        }

        public static int GetInt(string key)
        {
            int value;
            // Parses whatever string is stored, unlike Unity, whose GetInt gives 0 for a key that
            // was set with SetString.
            int.TryParse(GetString(key), out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value.ToString();
        }

        public static string GetString(string key)
        {
            string value;
            return Prefs.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            prefs = new Dictionary<string, string>();
        }
    }

    public class Font : Object
    {
    }

    public static class Resources
    {
        // A Font named as the file of that name (any extension) in the Resources folder beside the
        // program, else null.
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (Directory.Exists(folder) && Directory.EnumerateFiles(folder, path + ".*").Any())
            {
                // Always returns a Font whatever the file holds, whereas Unity loads the asset as
                // its own type.
                return new Font { name = path };
            }
            return null;
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1f, 1f, 1f, 1f); }
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0f, 0f); }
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

        public static Vector3 operator *(Vector3 v, float d)
        {
            return new Vector3(v.x * d, v.y * d, v.z * d);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 up { get; set; } = new Vector3(0f, 1f, 0f);
    }

    public class SpriteRenderer : Component
    {
        public Color color { get; set; } = Color.white;
    }

    public class Collider2D : Behaviour
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Velocity is only stored: unlike in Unity, no step moves the transform by it or adds
        /// gravity.
        /// </summary>
        public Vector2 velocity { get; set; }
        public bool isKinematic { get; set; }

        // One physics step (0.02 s) of the force on a body of 1 kg.
        public void AddForce(Vector2 force)
        {
            // Adds to velocity even on a kinematic body, which Unity's forces leave unmoved.
            velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
        }
    }

    public class Animator : Behaviour
    {
        ImmutableHashSet<string> triggers = ImmutableHashSet<string>.Empty;

        public void SetTrigger(string name)
        {
            triggers = triggers.Add(name);
        }

        /// <summary>
        /// Returns true for any trigger ever set, and stays true; in Unity a trigger is reset once
        /// a transition consumes it.
        /// </summary>
        public bool GetBool(string name)
        {
            return triggers.Contains(name);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true from then on, whereas Unity's turns false when the clip ends.
            isPlaying = true;
        }
    }
}
