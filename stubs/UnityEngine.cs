// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the members this project's scripts call, with no
// physics, rendering or sound; what the code sets is what stays. Engine is the host's part: the scene and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host: the scene, and one frame run over it the way the engine runs it.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> scene = new List<GameObject>();
        static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
        static Dictionary<IEnumerator, float> coroutines = new Dictionary<IEnumerator, float>();
        static float now;

        /// <summary>
        /// Awake and Start once each, then FixedUpdate, Update, LateUpdate; then due coroutines; then the keys clear.
        /// </summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            // The list is taken once per frame, so objects added during the frame, Instantiate
            // copies included, get Awake, Start and updates only from the next Frame. Unity
            // instead calls Awake on an active object inside Instantiate or AddComponent.
            var scripts = scene.Where(g => g && g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var s in scripts.Where(awoken.Add).ToList())
            {
                Call(s, "Awake");
            }
            foreach (var s in scripts.Where(started.Add).ToList())
            {
                if (Call(s, "Start") is IEnumerator routine)
                {
                    Resume(routine);
                }
            }
            // Each message goes out once per frame, whatever deltaTime is; Unity runs FixedUpdate
            // on its own fixed timestep, zero or several times per frame.
            foreach (var message in new[] { "FixedUpdate", "Update", "LateUpdate" })
            {
                scripts.ForEach(s => Call(s, message));
            }
            // A coroutine that Start began and that yielded anything but WaitForSeconds is due at
            // once, so it resumes here in the same frame; Unity resumes a null yield in the next
            // frame.
            coroutines.Where(c => c.Value <= now).Select(c => c.Key).ToList().ForEach(Resume);
            Input.keysDown.Clear();
            Input.touches = new Touch[0];
        }

        /// <summary>
        /// Empties the scene and what the stand-ins last recorded.
        /// </summary>
        public static void Clear()
        {
            scene.Clear();
            awoken.Clear();
            started.Clear();
            coroutines.Clear();
            Debug.messages.Clear();
            Application.openedURL = null;
            Advertisements.Advertisement.gameId = Advertisements.Advertisement.shown = null;
            Advertisements.Advertisement.testMode = false;
        }

        internal static object Call(MonoBehaviour s, string name, params object[] args)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            return s && s.gameObject && s.gameObject.activeSelf ? s.GetType().GetMethod(name, flags)?.Invoke(s, args) : null;
        }

        static void Resume(IEnumerator routine)
        {
            coroutines.Remove(routine);
            if (routine.MoveNext())
            {
                coroutines[routine] = now + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            }
        }
    }

    public class Object
    {
        public string name;
        bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>
        /// Takes effect at once, so the object tests false right away; Unity delays destruction
        /// until after the current Update loop.
        /// </summary>
        public static void Destroy(Object o) => o.destroyed = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Instantiate(original);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// Copies the object with its components; the copy joins the scene.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)") { layer = original.layer, tag = original.tag };
            copy.components.Clear();
            foreach (var c in original.components)
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.SetActive(original.activeSelf);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);
    }

    public class GameObject : Object
    {
        public int layer;
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        /// <summary>
        /// Only flips the flag; this stub never sends OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Calls the method on each of the object's scripts that has it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A message that no script has is silently dropped; Unity's SendMessage with these
            // arguments logs an error when there is no receiver.
            components.OfType<MonoBehaviour>().ToList().ForEach(s => Engine.Call(s, methodName, value));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
    }

    public class Collider2D : Behaviour { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        /// <summary>
        /// A collider of the scene on one of the mask's layers within the radius, or null.
        /// </summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            // Only the distance to each collider object's position is tested, not the collider's
            // shape as in Unity.
            return Engine.scene.Where(g => g && g.activeSelf && (layerMask & (1 << g.layer)) != 0)
                .Select(g => g.GetComponent<Collider2D>())
                .FirstOrDefault(c => c && Math.Pow(c.transform.position.x - point.x, 2) + Math.Pow(c.transform.position.y - point.y, 2) <= radius * radius);
        }
    }

    public class Animator : Behaviour
    {
        public string trigger;
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetTrigger(string name) => trigger = name;
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip played;
        public void PlayOneShot(AudioClip clip) => played = clip;
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        Material own;
        public Material material => own ??= new Material(sharedMaterial);
    }

    public class Material : Object
    {
        public Dictionary<string, Color> colors;
        public Material(Material source = null)
        {
            colors = source == null ? new Dictionary<string, Color>() : new Dictionary<string, Color>(source.colors);
        }
        public bool HasProperty(string name) => colors.ContainsKey(name);
        public void SetColor(string name, Color value) => colors[name] = value;
    }

    public enum KeyCode { Space, Alpha1, Alpha2, Alpha3, Alpha4, E }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// The keys and touches of this frame, set by the host before Engine.Frame.
    /// </summary>
    public static class Input
    {
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Touch[] touches = new Touch[0];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Screen
    {
        public static int width = 1080;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        public static string openedURL;
        public static void OpenURL(string url) => openedURL = url;
    }

    public static class Debug
    {
        public static List<string> messages = new List<string>();
        public static void Log(object message) => messages.Add("" + message);
        public static void LogWarning(object message) => messages.Add("Warning: " + message);
        public static void LogError(object message) => messages.Add("Error: " + message);
    }

    public class WaitForEndOfFrame { }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class SerializeField : Attribute { }

    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
