// The host's part, in place of the scene files: builds StartMenuScene and DuelScene, their objects and
// every public field wired as the Inspector would. Art is a blank placeholder.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Load empties the object list, runs a builder here, and sends Awake only after it returns, so
/// every field is wired before any script wakes; objects made inside a builder join that list as
/// they are constructed.
/// </summary>
public static class Scenes {

    /// <summary>
    /// Must run before the first Engine.Load, which looks builders up by name; calling it again, as
    /// each test does, only replaces the two entries.
    /// </summary>
    public static void Register () {
        Engine.Register ("StartMenuScene", StartMenuScene);
        Engine.Register ("DuelScene", DuelScene);
    }

    /// <summary>
    /// The screen point of the named object, or of empty sky for an empty name; null when it is not
    /// on the screen.
    /// </summary>
    public static Vector3? PointOf (string name) {
        var camera = Camera.main;
        if (name == "") {
            // Top row, centre column; with the camera at (0, 0, -5) and 108 pixels a unit, its ray
            // starts near world y 5, above the clouds at y 3 to 4.
            return new Vector3 (camera.pixelWidth / 2f, camera.pixelHeight - 1, 0);
        }
        // With two objects of one name, the first in load order is used.
        var o = Engine.objects.Find (g => g.name == name);
        if (o == null) {
            return null;
        }
        // Example: Play at (0, -1, 0) gives (960, 432, 5); a result button waiting at world y 7
        // gives row 1296, past the 1080 rows, so it is null until its banner drops.
        var point = camera.WorldToScreenPoint (o.transform.position);
        if (point.x < 0 || point.x > camera.pixelWidth || point.y < 0 || point.y > camera.pixelHeight) {
            return null;
        }
        return point;
    }

    static GameObject Make (string name, float x, float y, float z = 0) {
        var o = new GameObject (name);
        o.transform.position = new Vector3 (x, y, z);
        return o;
    }

    static Text Label (string name, float x, float y) {
        var text = Make (name, x, y).AddComponent<Text> ();
        text.text = "";
        return text;
    }

    // A button: a Rigidbody for the rays to name, a box Collider and a Renderer.
    static Rigidbody Button (string name, float x, float y, GameObject banner = null) {
        // The parent is set after the position and its setter keeps the world position, so the
        // button stays at (x, y) and then moves with the banner.
        var o = Make (name, x, y);
        o.transform.parent = banner?.transform;
        o.AddComponent<Collider> ();
        o.AddComponent<Renderer> ();
        return o.AddComponent<Rigidbody> ();
    }

    static GameObject TextPrefab<T> (string name, string text) where T : Component, new () {
        // Out of the scene list, the prefab gets no Awake, Start or Update; only its Instantiate
        // copies, named with a (Clone) suffix, join the scene, at this (0, 2, 0).
        var prefab = Engine.Prefab (name);
        prefab.transform.position = new Vector3 (0, 2, 0);
        prefab.AddComponent<Text> ().text = text;
        prefab.AddComponent<T> ();
        return prefab;
    }

    static Sprite Art (string name) {
        return new Sprite { name = name };
    }

    static void StartMenuScene () {
        Make ("Main Camera", 0, 0, -5).AddComponent<Camera> ();
        var menu = Make ("Menu", 0, 0).AddComponent<MainMenuButtonTouch> ();
        menu.Play = Button ("Play", 0, -1);
        menu.Easy = Button ("Easy", -4, -3);
        menu.Hard = Button ("Hard", 0, -3);
        menu.Impossible = Button ("Impossible", 4, -3);
        menu.PlayButtonRenderer = menu.Play.GetComponent<Renderer> ();
        menu.EasyButtonRenderer = menu.Easy.GetComponent<Renderer> ();
        menu.HardButtonRenderer = menu.Hard.GetComponent<Renderer> ();
        menu.ImpossibleButtonRenderer = menu.Impossible.GetComponent<Renderer> ();
        menu.NotPressedColor = new Color (0.8f, 0.8f, 0.8f);
        menu.PressedColor = new Color (1, 0.8f, 0);
        menu.gameObject.AddComponent<StartMenuGameFalse> ();
        menu.gameObject.AddComponent<SetFrameRate> ();
        var best = Label ("BestTime", 0, 3);
        best.gameObject.AddComponent<WriteHighScore> ().HighScoreText = best;
        // Clouds sit behind the buttons, beyond the rays' 6 units; the limit is off the left edge.
        for (int i = 0; i < 3; i++) {
            // Clouds start at x -6, 1.5 and 9, 7.5 apart, so three spacings make 22.5; each box is
            // 2 wide and a trigger.
            var cloud = Make ("Cloud" + (i + 1), -6 + 7.5f * i, 3.5f, 5);
            var box = cloud.AddComponent<Collider> ();
            box.isTrigger = true;
            box.size = new Vector3 (2, 1, 1);
            cloud.AddComponent<CloudMove> ();
        }
        // The Limit's box spans x -12 to -11, so it overlaps a cloud once the cloud's x drops
        // below -10; Engine's overlap test needs only one side of a pair to be a trigger.
        var limit = Make ("Limit", -11.5f, 0, 5);
        limit.tag = "Limit";
        limit.AddComponent<Collider> ().size = new Vector3 (1, 20, 1);
    }

    static void DuelScene () {
        Make ("Main Camera", 0, 0, -5).AddComponent<Camera> ();
        var player = Make ("Player", -4, -2).AddComponent<SpriteRenderer> ();
        var enemy = Make ("Enemy", 4, -2);
        enemy.AddComponent<SpriteRenderer> ();
        var timer = enemy.AddComponent<Timer> ();
        timer.Player = player.gameObject;
        timer.PlayerspriteRenderer = player;
        timer.Enemysprite1 = Art ("EnemyReady");
        timer.Enemysprite2 = Art ("EnemyShoots");
        timer.Enemysprite3 = Art ("EnemyShot");
        timer.Playersprite1 = Art ("PlayerReady");
        timer.Playersprite2 = Art ("PlayerShoots");
        timer.Playersprite3 = Art ("PlayerShot");
        // Prefabs that never run themselves; the tests look for their copies as FightText(Clone)
        // and the like.
        timer.FightText = TextPrefab<DestroyFightText> ("FightText", "FIRE!");
        timer.FalseStartText = TextPrefab<DestroyFalseStartText> ("FalseStartText", "FALSE START");
        timer.YouWinText = TextPrefab<DestroyWinLoseTieText> ("YouWinText", "YOU WIN");
        timer.YouLoseText = TextPrefab<DestroyWinLoseTieText> ("YouLoseText", "YOU LOSE");
        timer.TieText = TextPrefab<DestroyWinLoseTieText> ("TieText", "TIE");
        // The banners wait 8 units above their place in view, their buttons on them.
        var buttons = Make ("Buttons", 0, 0).AddComponent<DuelSceneButtonTouch> ();
        // Timer and the button script share each banner through these chained assignments; at
        // world y 8 it sits at screen row 1404, off screen.
        buttons.YouWin = timer.YouWin = Make ("YouWin", 0, 8);
        buttons.YouLose = timer.YouLose = Make ("YouLose", 0, 8);
        buttons.Tie = timer.YouTied = Make ("YouTied", 0, 8);
        // World (-2, 7) becomes local (-2, -1), so a banner moved to y 0 brings its buttons to y
        // -1, row 432, within reach.
        buttons.Continue = Button ("Continue", -2, 7, buttons.YouWin);
        buttons.WinQuit = Button ("WinQuit", 2, 7, buttons.YouWin);
        buttons.PlayAgain = Button ("PlayAgain", -2, 7, buttons.YouLose);
        buttons.LoseQuit = Button ("LoseQuit", 2, 7, buttons.YouLose);
        buttons.Retry = Button ("Retry", -2, 7, buttons.Tie);
        buttons.TieQuit = Button ("TieQuit", 2, 7, buttons.Tie);
        buttons.ContinueButtonRenderer = buttons.Continue.GetComponent<Renderer> ();
        buttons.WinQuitButtonRenderer = buttons.WinQuit.GetComponent<Renderer> ();
        buttons.PlayAgainButtonRenderer = buttons.PlayAgain.GetComponent<Renderer> ();
        buttons.LoseQuitButtonRenderer = buttons.LoseQuit.GetComponent<Renderer> ();
        buttons.RetryButtonRenderer = buttons.Retry.GetComponent<Renderer> ();
        buttons.TieQuitButtonRenderer = buttons.TieQuit.GetComponent<Renderer> ();
        buttons.NotPressedColor = new Color (0.8f, 0.8f, 0.8f);
        buttons.PressedColor = new Color (1, 0.8f, 0);
        buttons.Player = player.gameObject;
        buttons.Enemy = enemy;
        buttons.gameObject.AddComponent<SetFrameRate> ();
        var time = Label ("Time", -6, 4);
        var writeTime = time.gameObject.AddComponent<WriteTime> ();
        writeTime.Time = time;
        writeTime.NewHighScoreText = Label ("NewHighScore", -6, 3);
        var level = Label ("Level", 6, 4);
        level.gameObject.AddComponent<LevelText> ().Level = level;
        // A bare holder with GameObjectsDestroy; the tests expect it gone once a round ends with
        // only one difficulty flag set.
        timer.GameObjects = Make ("GameObjects", 0, 0);
        timer.GameObjects.AddComponent<GameObjectsDestroy> ();
    }
}
