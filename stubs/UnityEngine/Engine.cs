// A plain stand-in for the Unity player's frame loop, and the one class the host uses: it registers a
// builder for each scene (in place of the scene files), loads a scene, runs one frame with the touches
// and mouse position given, and lists the running scene's objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public static class Engine {
        /// <summary>
        /// The running scene's objects.
        /// </summary>
        public static List<GameObject> objects = new List<GameObject> ();
        public static string scene;
        /// <summary>
        /// Called with the scene's name each time one is built.
        /// </summary>
        public static Action<string> loaded;
        static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
        static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)> ();
        internal static List<GameObject> destroyed = new List<GameObject> ();
        internal static string pending;

        public static void Register (string name, Action build) {
            builders[name] = build;
        }

        /// <summary>
        /// Drops every object of the running scene and builds the named one; static fields survive.
        /// </summary>
        public static void Load (string name) {
            objects = new List<GameObject> ();
            overlaps.Clear ();
            scene = name;
            builders[name] ();
            foreach (var o in objects.ToList ()) {
                Awake (o);
            }
            loaded?.Invoke (name);
        }

        /// <summary>
        /// An object outside the running scene, as a prefab asset is: it never updates.
        /// </summary>
        public static GameObject Prefab (string name) {
            var prefab = new GameObject (name);
            objects.Remove (prefab);
            return prefab;
        }

        /// <summary>
        /// Start for new behaviours, trigger messages, Update for all; then Destroy and LoadScene take
        /// effect.
        /// </summary>
        public static void Frame (Touch[] touches, Vector3 mousePosition) {
            Input.touches = touches;
            Input.mousePosition = mousePosition;
            var behaviours = objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
            foreach (var b in behaviours.Where (b => !b.started)) {
                b.started = true;
                Send (b, "Start");
            }
            Triggers ();
            foreach (var b in behaviours) {
                Send (b, "Update");
            }
            objects.RemoveAll (destroyed.Contains);
            destroyed.Clear ();
            if (pending != null) {
                var name = pending;
                pending = null;
                Load (name);
            }
        }

        internal static void Awake (GameObject o) {
            foreach (var b in o.components.OfType<MonoBehaviour> ().ToList ()) {
                Send (b, "Awake");
            }
        }

        internal static IEnumerable<Collider> Colliders () {
            return objects.SelectMany (o => o.components.OfType<Collider> ());
        }

        /// <summary>
        /// OnTriggerEnter goes to each side when two boxes, one of them a trigger, start to overlap.
        /// </summary>
        static void Triggers () {
            var colliders = Colliders ().ToList ();
            foreach (var a in colliders) {
                foreach (var b in colliders.Where (b => b != a && (a.isTrigger || b.isTrigger))) {
                    Vector3 d = a.transform.position - b.transform.position, reach = (a.size + b.size) * 0.5f;
                    if (Math.Abs (d.x) >= reach.x || Math.Abs (d.y) >= reach.y || Math.Abs (d.z) >= reach.z) {
                        overlaps.Remove ((a, b));
                    } else if (overlaps.Add ((a, b))) {
                        foreach (var m in a.gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
                            Send (m, "OnTriggerEnter", b);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls a message by name, as Unity does, whether the method is public or not.
        /// </summary>
        static void Send (MonoBehaviour b, string message, params object[] args) {
            b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke (b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
