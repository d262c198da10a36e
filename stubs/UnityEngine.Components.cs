// Stand-in for the Unity engine's built-in components and services (UnityEngine): bodies, colliders,
// audio, renderers, text, camera, input, physics queries, time, screen, scenes, PlayerPrefs, Debug and
// GUI, with the members the game's scripts call. There is no gravity and no collision detection: a
// body moves by its velocity, and the host delivers contacts through Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }
    public enum ForceMode2D { Force, Impulse }

    // One body serves the scripts' 3D and 2D calls alike: a Rigidbody2D is found as the Rigidbody.
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass = 1;
        public bool isKinematic;
        public void AddForce(Vector3 force, ForceMode mode) =>
            velocity += force / mass * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
    }

    public class Rigidbody2D : Rigidbody
    {
        public new Vector2 velocity { get => base.velocity; set => base.velocity = value; }
        public float angularVelocity;
        public float gravityScale = 1;
        public void AddForce(Vector2 force, ForceMode2D mode) => AddForce(force, (ForceMode)mode);
    }

    // Likewise one collider: a Collider2D is found as the Collider.
    public class Collider : Behaviour { }
    public class Collider2D : Collider { }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class DistanceJoint2D : Behaviour { }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        internal Collision2D(GameObject other) { gameObject = other; }
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

        public static void IgnoreCollision(Collider a, Collider b)
        {
            ignored.Add((a, b));
            ignored.Add((b, a));
        }

        // Hits what the host says the pointer is over, when it is active with an enabled collider.
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.PositiveInfinity);
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = default;
            Collider c = Engine.pointerOver ? Engine.pointerOver.collider : null;
            if (!Engine.pointerOver || !Engine.pointerOver.activeInHierarchy || !c || !c.enabled) return false;
            hit.collider = c;
            return true;
        }
    }

    public static class Physics2D
    {
        public static void IgnoreCollision(Collider2D a, Collider2D b) => Physics.IgnoreCollision(a, b);
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Debug.Log($"(sound: {name})");
        }
    }

    public class Material { public Color color = Color.white; }

    public class Renderer : Behaviour
    {
        Material ownMaterial;
        public Material material => ownMaterial ??= new Material();
        internal override void OnCloned() => ownMaterial = null;
    }

    public class SpriteRenderer : Renderer { }

    public class TextMesh : Component { public string text = ""; }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        public float far = 1000;
        // Screen points map to world points one to one.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
        public Ray ScreenPointToRay(Vector3 position) => new Ray(position, Vector3.forward);
    }

    public static class Input
    {
        internal static bool held, pressed, released;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
        public static bool GetMouseButtonUp(int button) => button == 0 && released;
    }

    public static class Time
    {
        public const float frame = 1f / 30;
        public static float deltaTime => frame;
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Application
    {
        // Loads at the end of the frame, as Unity does.
        public static void LoadLevel(string name) => Engine.pendingScene = name;
        public static void OpenURL(string url) => Debug.Log("Opening " + url);
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public class GUIStyle { }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}
