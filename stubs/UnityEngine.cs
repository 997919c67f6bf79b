// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts
// and the start call. The host builds the scene, sets Input and Screen, and calls
// PlayerLoop.Frame once a frame. Colliders are boxes; GUI and AudioSource print or keep what a
// renderer and a sound device would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only GameObjects can be cloned here, and components are copied field by field. A field
        /// that points at the original's objects still points there, unlike Unity, which remaps
        /// references inside the cloned object to the clone.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject from = (GameObject)original, clone = new GameObject(from.name + "(Clone)");
            clone.tag = from.tag;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component c in from.components) clone.components.Add(c.CloneTo(clone));
            return clone;
        }

        // Unity destroys at the end of the frame, or t seconds of game time later.
        public static void Destroy(Object obj, float t = 0) => PlayerLoop.destroys.Add((Time.time + t, obj));

        public static T[] FindObjectsOfType<T>() where T : Object =>
            PlayerLoop.objects.SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        static int count;
        internal readonly int id = count++;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string tag = "Untagged";
        /// <summary>
        /// The transform is not in the components list, so GetComponent&lt;Transform&gt;() gives
        /// null in this stub, unlike Unity, where it always returns the transform.
        /// </summary>
        public Transform transform = new Transform();

        // A prefab stays out of the scene: it takes no part in the frames.
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            transform.gameObject = this;
            if (!prefab) PlayerLoop.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CloneTo(GameObject owner)
        {
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            clone.started = false;
            return clone;
        }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public void Translate(Vector3 translation, Space relativeTo) => position = position + translation;

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 57.29578f, MathF.Atan2(d.x, d.z) * 57.29578f, 0);
        }
    }

    // A box of the given size around its object's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float distance = d.magnitude;
            return distance <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        // Rotates about z, then x, then y, as Unity does.
        public static Quaternion Euler(float x, float y, float z)
        {
            double r = Math.PI / 360, cx = Math.Cos(x * r), sx = Math.Sin(x * r), cy = Math.Cos(y * r), sy = Math.Sin(y * r), cz = Math.Cos(z * r), sz = Math.Sin(z * r);
            return new Quaternion { w = (float)(cy * cx * cz + sy * sx * sz), x = (float)(cy * sx * cz + sy * cx * sz), y = (float)(sy * cx * cz - cy * sx * sz), z = (float)(cy * cx * sz - sy * sx * cz) };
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

    public enum Space { World }
    public enum KeyCode { None, LeftArrow, RightArrow }
    public enum SystemLanguage { Unknown, Korean }

    public class AnimationClip : Object { }
    public class Texture : Object { }
    public class AudioClip : Object { }

    public static class Mathf
    {
        public static int Min(int a, int b) => Math.Min(a, b);
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * random.Next(16777217) / 16777216f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Kept in a file beside the program, so that values last from one run to the next.
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");

        static string[] Lines() => File.Exists(file) ? File.ReadAllLines(file) : new string[0];

        public static float GetFloat(string key)
        {
            string line = Lines().FirstOrDefault(l => l.StartsWith(key + "="));
            return line == null ? 0 : float.Parse(line.Substring(key.Length + 1), CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value) =>
            File.WriteAllLines(file, Lines().Where(l => !l.StartsWith(key + "=")).Append(key + "=" + value.ToString(CultureInfo.InvariantCulture)));
    }

    // The host sets the held key and mouse button (or touch) each frame; origin bottom-left.
    public static class Input
    {
        public static KeyCode key;
        public static bool mouse;
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode k) => k == key;
        public static bool GetMouseButton(int button) => button == 0 && mouse;
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage =
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.Unknown;
    }

    // Loads the file at path, any extension, from the Resources folder beside the program.
    public static class Resources
    {
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            // Any file that is not .wav, an .ogg for one, loads as a Texture here, while Unity
            // would load it as an audio clip.
            Object asset = file.EndsWith(".wav") ? new AudioClip() : new Texture();
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }
    }

    // Renderer stand-in: keeps what the last OnGUI pass drew.
    public static class GUI
    {
        public static readonly List<string> drawn = new List<string>();

        public static void DrawTexture(Rect position, Texture image) => drawn.Add("texture " + image.name);
        public static void Label(Rect position, string text) => drawn.Add("label " + text);
    }

    // Sound device stand-in: prints what it plays.
    public class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound: " + clip.name);
    }

    // Runs one frame as Unity's player loop does: Start, Update, trigger messages, OnGUI, then
    // the destroys that came due.
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(float due, Object obj)> destroys = new List<(float, Object)>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Unloads the scene.
        public static void Clear()
        {
            objects.Clear();
            destroys.Clear();
            touching.Clear();
            Time.time = 0;
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = Object.FindObjectsOfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour s in scripts.Where(s => !s.started))
            {
                s.started = true;
                Send(s, "Start");
            }
            foreach (MonoBehaviour s in scripts) Send(s, "Update");

            // Unity runs trigger messages in its physics step before Update and needs a Rigidbody
            // on one of the pair. Here they come after Update, and a pair counts as soon as one
            // side has a script with a trigger handler.
            Collider[] colliders = Object.FindObjectsOfType<Collider>();
            HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
            foreach (Collider a in colliders.Where(c => c.gameObject.components.OfType<MonoBehaviour>().Any(Handles)))
                foreach (Collider b in colliders)
                    if (b != a && Overlap(a, b)) now.Add(a.gameObject.id < b.gameObject.id ? (a.gameObject, b.gameObject) : (b.gameObject, a.gameObject));
            foreach (var pair in now.Where(p => !touching.Contains(p))) Message(pair, "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed)) Message(pair, "OnTriggerExit");
            touching = now;

            GUI.drawn.Clear();
            foreach (MonoBehaviour s in Object.FindObjectsOfType<MonoBehaviour>()) Send(s, "OnGUI");

            foreach (var (due, obj) in destroys.Where(d => d.due <= Time.time))
            {
                if (obj is GameObject go) go.destroyed = true;
                else ((Component)obj).gameObject.components.Remove((Component)obj);
            }
            destroys.RemoveAll(d => d.due <= Time.time);
            objects.RemoveAll(o => o.destroyed);
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            // Boxes are compared along the world axes only, so rotation is ignored, unlike Unity's
            // box colliders.
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y && Math.Abs(p.z - q.z) * 2 < a.size.z + b.size.z;
        }

        static bool Handles(Component c) => Find(c, "OnTriggerEnter") != null || Find(c, "OnTriggerExit") != null;

        static void Message((GameObject, GameObject) pair, string name)
        {
            foreach (Component c in pair.Item1.components) Send(c, name, pair.Item2.GetComponent<Collider>());
            foreach (Component c in pair.Item2.components) Send(c, name, pair.Item1.GetComponent<Collider>());
        }

        static MethodInfo Find(Component c, string name)
        {
            if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
                methods[(c.GetType(), name)] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        static void Send(Component c, string name, params object[] args) => Find(c, name)?.Invoke(c, args);
    }
}
