// The host's part, in place of the Unity player on a phone: loads StartMenuScene and runs frames in
// real time. The touch screen's stand-in is standard input (a line naming an object taps it, an empty
// line taps empty sky, `look` prints the screen, `quit` stops); the screen's is standard output.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

var lines = new BlockingCollection<string> ();
new Thread (() => {
    string line;
    while ((line = Console.ReadLine ()) != null) {
        lines.Add (line.Trim ());
    }
    lines.Add ("quit");
}) { IsBackground = true }.Start ();

var seen = new HashSet<GameObject> ();
var shown = new Dictionary<GameObject, string> ();
Engine.loaded = name => {
    Console.WriteLine ("== " + name);
    seen = new HashSet<GameObject> (Engine.objects);
    shown.Clear ();
};
Scenes.Register ();
Engine.Load ("StartMenuScene");

Vector3? held = null;
while (true) {
    var touches = new Touch[0];
    var point = Input.mousePosition;
    if (held != null) {
        touches = new[] { new Touch { phase = TouchPhase.Ended } };
        point = held.Value;
        held = null;
    } else if (lines.TryTake (out var line)) {
        if (line == "quit") {
            break;
        }
        if (line == "look") {
            foreach (var o in Engine.objects) {
                var renderer = o.GetComponent<Renderer> ();
                Console.WriteLine ("  " + o.name + " " + o.transform.position + " " + (Face (o) ?? renderer?.material.color.ToString ()));
            }
        } else if (Scenes.PointOf (line) is Vector3 p) {
            touches = new[] { new Touch { phase = TouchPhase.Began } };
            point = p;
            held = p;
        } else {
            Console.WriteLine ("no " + line + " on the screen");
        }
    }
    Engine.Frame (touches, point);
    foreach (var o in Engine.objects.Where (o => !seen.Contains (o))) {
        Console.WriteLine ("+ " + o.name);
    }
    foreach (var o in seen.Where (o => !Engine.objects.Contains (o))) {
        Console.WriteLine ("- " + o.name);
    }
    seen = new HashSet<GameObject> (Engine.objects);
    foreach (var o in Engine.objects) {
        var face = Face (o);
        if (!string.IsNullOrEmpty (face) && (!shown.TryGetValue (o, out var was) || was != face)) {
            Console.WriteLine (o.name + ": " + face);
            shown[o] = face;
        }
    }
    Thread.Sleep (TimeSpan.FromSeconds (Time.deltaTime));
}

// What the screen shows of an object: its text, or its sprite.
static string Face (GameObject o) {
    return o.GetComponent<Text> ()?.text ?? o.GetComponent<SpriteRenderer> ()?.sprite?.name;
}
