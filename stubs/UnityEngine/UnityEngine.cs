// A plain stand-in for the Unity engine's UnityEngine namespace: only the members that the scripts in
// src/ call, and the few that the host (example/) needs to build a scene. It is not Unity: nothing is
// drawn, and the physics is a box test. Engine.cs runs the frame loop.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

    public class Object {
        public string name;

        /// <summary>
        /// Copies a prefab into the running scene, with a copy of each of its components.
        /// </summary>
        public static GameObject Instantiate (GameObject original) {
            var copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = original.transform.position;
            foreach (var component in original.components.Where (c => !(c is Transform))) {
                var clone = (Component) component.MemberwiseClone ();
                clone.gameObject = copy;
                copy.components.Add (clone);
            }
            Engine.Awake (copy);
            return copy;
        }

        /// <summary>
        /// Removes the object from the running scene at the end of the frame.
        /// </summary>
        public static void Destroy (Object obj) {
            Engine.destroyed.Add ((GameObject) obj);
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component> ();

        /// <summary>
        /// A new object joins the running scene, as in Unity.
        /// </summary>
        public GameObject (string name) {
            this.name = name;
            transform = AddComponent<Transform> ();
            Engine.objects.Add (this);
        }

        public T AddComponent<T> () where T : Component, new () {
            var component = new T { gameObject = this };
            components.Add (component);
            return component;
        }

        public T GetComponent<T> () {
            return components.OfType<T> ().FirstOrDefault ();
        }

        public bool CompareTag (string tag) {
            return this.tag == tag;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T> () {
            return gameObject.GetComponent<T> ();
        }
    }

    public class MonoBehaviour : Component {
        internal bool started;
    }

    public class Transform : Component {
        Transform parentTransform;
        Vector3 localPosition;

        /// <summary>
        /// The world position: a child moves with its parent.
        /// </summary>
        public Vector3 position {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Setting it keeps the world position, as in Unity.
        /// </summary>
        public Transform parent {
            get { return parentTransform; }
            set { var world = position; parentTransform = value; position = world; }
        }

        public void Translate (Vector3 translation) {
            localPosition = localPosition + translation;
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3 (float x, float y, float z) {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }

        public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

        public override string ToString () {
            return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color (float r, float g, float b, float a = 1) {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static Color blue { get { return new Color (0, 0, 1); } }

        public override string ToString () {
            return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public class Material {
        public Color color = new Color (1, 1, 1);
    }

    public class Renderer : Component {
        public Material material = new Material ();
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
    }

    /// <summary>
    /// Art is a blank placeholder: a sprite is only its name.
    /// </summary>
    public class Sprite : Object {
    }

    public class Rigidbody : Component {
    }

    /// <summary>
    /// Every collider here is a box of this size around its object's position.
    /// </summary>
    public class Collider : Component {
        public bool isTrigger;
        public Vector3 size = new Vector3 (1, 1, 1);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch {
        public TouchPhase phase;
    }

    /// <summary>
    /// What the host gave for this frame; the mouse position follows the touch, as with Unity's
    /// touch-as-mouse.
    /// </summary>
    public static class Input {
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static Vector3 mousePosition { get; internal set; }
    }

    /// <summary>
    /// An orthographic camera looking along +z.
    /// </summary>
    public class Camera : Component {
        public float orthographicSize = 5;
        public int pixelWidth = 1920, pixelHeight = 1080;

        public static Camera main {
            get { return Engine.objects.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
        }

        float unit { get { return orthographicSize * 2 / pixelHeight; } }

        public Ray ScreenPointToRay (Vector3 pos) {
            var world = new Vector3 ((pos.x - pixelWidth / 2f) * unit, (pos.y - pixelHeight / 2f) * unit, 0);
            return new Ray (transform.position + world, new Vector3 (0, 0, 1));
        }

        public Vector3 WorldToScreenPoint (Vector3 pos) {
            var d = pos - transform.position;
            return new Vector3 (d.x / unit + pixelWidth / 2f, d.y / unit + pixelHeight / 2f, d.z);
        }
    }

    public struct Ray {
        public Vector3 origin, direction;

        public Ray (Vector3 origin, Vector3 direction) {
            this.origin = origin; this.direction = direction;
        }
    }

    public struct RaycastHit {
        public Rigidbody rigidbody;
    }

    public static class Physics {

        /// <summary>
        /// Finds the nearest box collider that the ray crosses within maxDistance.
        /// </summary>
        public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
            hitInfo = new RaycastHit ();
            float nearest = float.MaxValue;
            foreach (var box in Engine.Colliders ()) {
                Vector3 low = box.transform.position - box.size * 0.5f, high = box.transform.position + box.size * 0.5f;
                float near = 0, far = maxDistance;
                if (Slab (ray.origin.x, ray.direction.x, low.x, high.x, ref near, ref far)
                    && Slab (ray.origin.y, ray.direction.y, low.y, high.y, ref near, ref far)
                    && Slab (ray.origin.z, ray.direction.z, low.z, high.z, ref near, ref far) && near < nearest) {
                    nearest = near;
                    hitInfo.rigidbody = box.GetComponent<Rigidbody> ();
                }
            }
            return nearest < float.MaxValue;
        }

        static bool Slab (float origin, float direction, float low, float high, ref float near, ref float far) {
            if (direction == 0) {
                return origin >= low && origin <= high;
            }
            float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
            near = Math.Max (near, Math.Min (t1, t2));
            far = Math.Min (far, Math.Max (t1, t2));
            return near <= far;
        }
    }

    public static class Debug {
        /// <summary>
        /// Unity draws this only in the editor's scene view; here there is none.
        /// </summary>
        public static void DrawRay (Vector3 start, Vector3 dir, Color color) {
        }
    }

    public static class Random {
        static System.Random random = new System.Random ();

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range (int min, int max) {
            return random.Next (min, max);
        }

        /// <summary>
        /// A float from min to max.
        /// </summary>
        public static float Range (float min, float max) {
            return min + (float) random.NextDouble () * (max - min);
        }
    }

    public static class Time {
        /// <summary>
        /// One frame at the target frame rate; Unity's mobile default is 30.
        /// </summary>
        public static float deltaTime {
            get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); }
        }
    }

    public static class Application {
        public static int targetFrameRate = -1;
    }

    /// <summary>
    /// Floats by key; Save writes them to a plain file in the working folder, read back on first use.
    /// </summary>
    public static class PlayerPrefs {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, float> prefs;

        static Dictionary<string, float> Prefs {
            get {
                if (prefs == null) {
                    prefs = new Dictionary<string, float> ();
                    if (File.Exists (file)) {
                        foreach (var line in File.ReadAllLines (file)) {
                            var pair = line.Split ('=');
                            prefs[pair[0]] = float.Parse (pair[1], CultureInfo.InvariantCulture);
                        }
                    }
                }
                return prefs;
            }
        }

        public static void SetFloat (string key, float value) {
            Prefs[key] = value;
        }

        public static float GetFloat (string key) {
            return Prefs.TryGetValue (key, out var value) ? value : 0;
        }

        public static void Save () {
            File.WriteAllLines (file, Prefs.Select (p => p.Key + "=" + p.Value.ToString (CultureInfo.InvariantCulture)));
        }
    }
}
