// Stand-in for the Unity engine: only the members that the scripts in src/ and the example host call.
// Nothing is rendered and no device is used; what a device or another program would do is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies a GameObject with its components and children into the scene.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unity clones any Object, including a component with its GameObject; this stub casts,
            // so it only accepts a GameObject.
            GameObject copy = ((GameObject) original).Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Console.WriteLine($"Instantiate {copy.name} at {position}");
            return copy;
        }

        /// <summary>Takes a GameObject and its children out of the scene.</summary>
        public static void Destroy(Object obj)
        {
            GameObject gone = (GameObject) obj;
            // Unity delays destruction until after the current frame's updates and can destroy a
            // single component; this stub removes the whole GameObject at once.
            Engine.scene.RemoveAll(g => g.IsUnder(gone.transform));
            Console.WriteLine($"Destroy {gone.name}");
        }
    }

    public class GameObject : Object
    {
        public string tag;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A GameObject joins the scene, unless it is an asset such as a prefab.</summary>
        public GameObject(string name, bool asset = false)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (!asset)
                Engine.scene.Add(this);
        }

        public GUITexture guiTexture => GetComponent<GUITexture>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name);

        /// <summary>
        /// Unity throws for a tag that is not defined; this stub just gives an empty array.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method on each MonoBehaviour that has it; none having it is no error.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Call(methodName, value);

        internal void Call(string methodName, params object[] args)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                behaviour.Call(methodName, args);
        }

        internal bool IsUnder(Transform root)
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t == root)
                    return true;
            return false;
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            if (parent != null)
                copy.transform.parent = parent;
            foreach (Component component in components.Where(c => c != transform))
                copy.components.Add(component.CopyTo(copy));
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();
        public GUIText guiText => gameObject.GetComponent<GUIText>();
        public AudioSource audio => gameObject.GetComponent<AudioSource>();

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component) MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Unlike Unity, this position is a plain field, not a world position, so children do not
        /// move with their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            // Unlike Unity, the transform is not removed from an earlier parent's children, and a
            // null parent is not handled.
            set
            {
                parentTransform = value;
                value.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
        public void StopAllCoroutines() => Engine.waiting.RemoveAll(wait => wait.behaviour == this);

        /// <summary>
        /// Unity also calls private Start, Update and message methods; here only public methods
        /// with that name are found.
        /// </summary>
        internal object Call(string methodName, object[] args) => GetType().GetMethod(methodName)?.Invoke(this, args);
    }

    public abstract class GUIElement : Behaviour
    {
        /// <summary>True where the screen point lies in the element's screen rectangle.</summary>
        public bool HitTest(Vector3 screenPoint)
        {
            Rect r = ScreenRect(transform.position.x * Screen.width, transform.position.y * Screen.height);
            return screenPoint.x >= r.x && screenPoint.x < r.x + r.width && screenPoint.y >= r.y && screenPoint.y < r.y + r.height;
        }

        internal abstract Rect ScreenRect(float x, float y);
    }

    public class GUITexture : GUIElement
    {
        Rect inset;

        public Rect pixelInset
        {
            get => inset;
            set
            {
                if (value != inset)
                    Console.WriteLine($"{gameObject.name} pixelInset {value}");
                inset = value;
            }
        }

        internal override Rect ScreenRect(float x, float y) => inset with { x = inset.x + x, y = inset.y + y };
    }

    public class GUIText : GUIElement
    {
        const float GlyphWidth = 10, GlyphHeight = 20;
        string shown = string.Empty;

        public string text
        {
            get => shown;
            set
            {
                if (value != shown)
                    Console.WriteLine($"{gameObject.name} text \"{value}\"");
                shown = value;
            }
        }

        /// <summary>No text is rendered: a box hangs below the point, one fixed glyph size a character.</summary>
        internal override Rect ScreenRect(float x, float y) => new Rect(x, y - GlyphHeight, shown.Length * GlyphWidth, GlyphHeight);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"PlayOneShot {clip.name}");
    }

    /// <summary>Keeps the force and torque added to it; physics is not simulated.</summary>
    public class Rigidbody : Component
    {
        public Vector3 force, torque;

        public void AddForce(Vector3 added)
        {
            force += added;
            Console.WriteLine($"AddForce {added} on {gameObject.name}");
        }

        public void AddTorque(Vector3 added)
        {
            torque += added;
            Console.WriteLine($"AddTorque {added} on {gameObject.name}");
        }
    }

    public enum SendMessageOptions
    {
        DontRequireReceiver
    }

    public enum TouchPhase
    {
        Began,
        Moved
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Set by the host for the frames it runs.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 acceleration = Engine.AtRest;
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Application
    {
        /// <summary>Set by Quit, so that the host can stop; the process itself goes on.</summary>
        public static bool hasQuit;

        public static void OpenURL(string url) => Console.WriteLine($"OpenURL {url}");

        public static void Quit()
        {
            hasQuit = true;
            Console.WriteLine("Quit");
        }
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("Vibrate");
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public record struct Rect(float x, float y, float width, float height);

    public record struct Vector2(float x, float y)
    {
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => default;
        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => MathF.Sqrt(sqrMagnitude);

        public void Normalize() => this = magnitude > 1E-05f ? this * (1 / magnitude) : zero;

        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    /// <summary>A rotation is only handed on, never computed.</summary>
    public struct Quaternion
    {
    }
}
