// Stand-in for the Unity engine API, not the engine: only the members the game's scripts call, plus the
// few the example needs to make a scene and drive it. No physics and no rendering; what a player would
// see or hear outside the scripts' own state prints one line to standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        float destroyAt = float.PositiveInfinity;

        /// <summary>The active objects not yet destroyed, and their components, that are of type T.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.sceneObjects.Where(o => o.activeSelf && Time.time < o.destroyAt)
                .SelectMany(o => o.GetComponents<Object>().Prepend(o)).OfType<T>().ToArray();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>Removes the object once Time.time has moved on t seconds; at once without t.</summary>
        public static void Destroy(Object obj, float t = 0) => obj.destroyAt = Time.time + t;

        /// <summary>Puts a copy of the prefab, with copies of its components, into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            foreach (var component in original.GetComponents<Component>().Where(c => !(c is Transform)))
                copy.Attach((Component)component.MemberwiseClone());
            copy.transform.position = position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        /// <summary>The scene: every object made since the host last cleared it, destroyed ones too.</summary>
        public static readonly List<GameObject> sceneObjects = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            sceneObjects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => GetComponent<Transform>();
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public static GameObject Find(string name) => FindObjectsOfType<GameObject>().FirstOrDefault(o => o.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => FindObjectsOfType<GameObject>().Where(o => o.tag == tag).ToArray();

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Calls the method of that name, public or not, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in GetComponents<MonoBehaviour>())
            {
                var method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }
    public class Transform : Component { public Vector3 position; }
    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        /// <summary>The force last added, kept so the host can show it.</summary>
        public Vector3 force;
        public void AddForce(float x, float y, float z) => force = new Vector3(x, y, z);
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();
    }

    public class AudioSource : Component
    {
        public void Play() => Console.WriteLine("sound: " + gameObject.name);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x:0.##;-0.##;0}, {y:0.##;-0.##;0}, {z:0.##;-0.##;0})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>The touches of this frame, set by the host.</summary>
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Time
    {
        /// <summary>Seconds since the game started, set by the host.</summary>
        public static float time;
    }

    public static class Application
    {
        public static event Action quitting;
        public static void OpenURL(string url) => Console.WriteLine("open url: " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class InputField : Component { public string text = ""; }
    public class Scrollbar : Component { public float value; }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        public static void LoadScene(string sceneName) => Console.WriteLine("scene loaded: " + sceneName);
    }
}
