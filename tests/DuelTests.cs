using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in static fields, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job through the example's scenes and the stand-in's frame loop, the frames stepped by hand.
/// </summary>
public class DuelTests {

    // The static state of a first start, then the menu.
    public DuelTests () {
        // Static fields survive Engine.Load, so each of these would otherwise carry over from the
        // previous test.
        Timer.Easy = true;
        Timer.Hard = Timer.Impossible = false;
        Timer.Level = 1;
        Timer.Game = true;
        Timer.PlayPressed = Timer.PlayerWins = Timer.PlayerLoses = Timer.Attack = Timer.HasLost = false;
        Timer.AttackTimer = Timer.BeginTimer = 0;
        DuelSceneButtonTouch.IsButtonPressed = DuelSceneButtonTouch.HasMoved = false;
        MainMenuButtonTouch.play = false;
        WriteTime.lowestTime = 1;
        // Set in memory only; PlayerPrefs reads its file on first use, so this overrides any
        // HighScore a previous run saved.
        PlayerPrefs.SetFloat ("HighScore", 0);
        // Back to -1 so the frame-rate test sees the menu set it again.
        Application.targetFrameRate = -1;
        Advertisement.shown = 0;
        Scenes.Register ();
        Engine.Load ("StartMenuScene");
        Frames (1);
    }

    static void Frames (int n) {
        for (int i = 0; i < n; i++) {
            Engine.Frame (new Touch[0], new Vector3 ());
        }
    }

    static void Until (Func<bool> done) {
        // Capped at 300 frames, five seconds at 60 frames a second; if done never turns true the
        // test goes on to its asserts rather than hanging.
        for (int i = 0; i < 300 && !done (); i++) {
            Frames (1);
        }
    }

    // A tap as the example makes it: began in one frame, ended in the next. No name taps empty sky.
    static void Tap (string name = "") {
        // .Value throws when PointOf returns null, such as for a result button still off screen.
        var point = Scenes.PointOf (name).Value;
        Engine.Frame (new[] { new Touch { phase = TouchPhase.Began } }, point);
        Engine.Frame (new[] { new Touch { phase = TouchPhase.Ended } }, point);
    }

    static GameObject Find (string name) {
        return Engine.objects.Find (o => o.name == name);
    }

    static T Get<T> (string name) {
        return Find (name).GetComponent<T> ();
    }

    // Up to the signal: the reaction counter then stands at 1.
    static void Signal () {
        Until (() => Find ("FightText(Clone)") != null);
    }

    static void Tie () {
        Timer.Attack = Timer.PlayerWins = Timer.PlayerLoses = true;
        Frames (1);
    }

    [Fact]
    public void DifficultyButtonsSetTheFlagsTheLevelAndTheReactionWindow () {
        foreach (var (button, low, high) in new[] { ("Hard", 20, 39), ("Impossible", 5, 19), ("Easy", 40, 59) }) {
            // Level starts at 4 so the assert below shows the tap put it back to 1.
            Timer.Level = 4;
            Tap (button);
            var menu = Get<MainMenuButtonTouch> ("Menu");
            foreach (var other in new[] { "Easy", "Hard", "Impossible" }) {
                Assert.Equal (other == button ? menu.PressedColor : menu.NotPressedColor, Get<Renderer> (other).material.color);
            }
            Assert.Equal ((button == "Easy", button == "Hard", button == "Impossible"), (Timer.Easy, Timer.Hard, Timer.Impossible));
            Assert.Equal (1, Timer.Level);
            Tap ("Play");
            // The tap queues the scene load to the end of its frame; this frame runs the duel's
            // Start.
            Frames (1);
            Assert.InRange (Timer.AttackTimerReq, low, high);
            Engine.Load ("StartMenuScene");
            Frames (1);
            // The static flags survive the reload, so the menu shows the chosen button pressed
            // again.
            Assert.Equal (Get<MainMenuButtonTouch> ("Menu").PressedColor, Get<Renderer> (button).material.color);
        }
    }

    [Fact]
    public void PlayStartsARoundThatTheMenuStops () {
        Assert.Equal (60, Application.targetFrameRate);
        Tap ("Play");
        Assert.Equal ("DuelScene", Engine.scene);
        Signal ();
        Assert.True (Timer.Game && Timer.Attack);
        Engine.Load ("StartMenuScene");
        Frames (1);
        Assert.False (Timer.Game);
    }

    [Fact]
    public void ATapAfterTheSignalWins () {
        Timer.Level = 3;
        Tap ("Play");
        Signal ();
        var timer = Get<Timer> ("Enemy");
        var x = Find ("Player").transform.position.x;
        // This wait is what puts 0.5 on the Time label below; 34 frames in the best-time test put
        // 0.6.
        Frames (28);
        Tap ();
        Assert.Null (Find ("FightText(Clone)"));
        Assert.NotNull (Find ("YouWinText(Clone)"));
        Assert.Equal (0, Find ("YouWin").transform.position.y);
        Assert.Equal (x + 7, Find ("Player").transform.position.x);
        Assert.Equal (timer.Enemysprite3, Get<SpriteRenderer> ("Enemy").sprite);
        Assert.Equal (timer.Playersprite2, Get<SpriteRenderer> ("Player").sprite);
        Assert.Equal ("Level:4", Get<Text> ("Level").text);
        Assert.Equal ("Time: 0.5", Get<Text> ("Time").text);
    }

    [Fact]
    public void ATapBeforeTheSignalIsAFalseStart () {
        Timer.Level = 3;
        Tap ("Play");
        Tap ();
        Assert.NotNull (Find ("FalseStartText(Clone)"));
        Assert.NotNull (Find ("YouLoseText(Clone)"));
        Assert.Equal (0, Find ("YouLose").transform.position.y);
        Assert.Equal (1, Timer.Level);
    }

    [Fact]
    public void NoTapLosesAndASecondLaterShowsAnAd () {
        Tap ("Play");
        Signal ();
        var x = Find ("Enemy").transform.position.x;
        Until (() => Timer.PlayerLoses);
        Assert.Null (Find ("FightText(Clone)"));
        Assert.Equal (x - 7, Find ("Enemy").transform.position.x);
        // 59 frames after the loss there is still no ad; the 60th, one second at 60 frames a
        // second, shows it.
        Frames (59);
        Assert.Equal (0, Advertisement.shown);
        Frames (1);
        Assert.Equal (1, Advertisement.shown);
        Assert.False (Timer.Game);
        Frames (1);
        Assert.NotNull (Find ("YouLoseText(Clone)"));
        Assert.Equal (0, Find ("YouLose").transform.position.y);
    }

    [Fact]
    public void BothFlagsSetIsATie () {
        Tap ("Play");
        float player = Find ("Player").transform.position.x, enemy = Find ("Enemy").transform.position.x;
        Tie ();
        Assert.NotNull (Find ("TieText(Clone)"));
        Assert.Equal (0, Find ("YouTied").transform.position.y);
        Assert.Equal (player + 3, Find ("Player").transform.position.x);
        Assert.Equal (enemy - 3, Find ("Enemy").transform.position.x);
    }

    [Fact]
    public void ResultButtonsStartTheNextRoundOrGoBackToTheMenu () {
        foreach (var (button, scene) in new[] { ("Continue", "DuelScene"), ("PlayAgain", "DuelScene"), ("Retry", "DuelScene"),
                ("WinQuit", "StartMenuScene"), ("LoseQuit", "StartMenuScene"), ("TieQuit", "StartMenuScene") }) {
            Engine.Load ("StartMenuScene");
            Frames (1);
            Tap ("Play");
            if (button == "Continue" || button == "WinQuit") {
                Signal ();
                Tap ();
            } else if (button == "PlayAgain" || button == "LoseQuit") {
                Tap ();
            } else {
                Tie ();
            }
            Frames (1);
            Tap (button);
            Assert.Equal (scene, Engine.scene);
            // The result text took the press and went.
            Assert.False (DuelSceneButtonTouch.IsButtonPressed);
            Frames (1);
            // One frame of the loaded scene sets Game: true in a duel, false in the menu.
            Assert.Equal (scene == "DuelScene", Timer.Game);
        }
    }

    [Fact]
    public void OnlyAFasterWinRecordsTheBestTime () {
        // A false start in the first round records nothing.
        Tap ("Play");
        Tap ();
        Frames (1);
        // 1 is the lowestTime the constructor set, so nothing from this round was stored.
        Assert.Equal (1, PlayerPrefs.GetFloat ("HighScore"));
        Assert.Equal ("", Get<Text> ("NewHighScore").text);
        Tap ("PlayAgain");
        Signal ();
        Frames (28);
        Tap ();
        Assert.Equal (0.5f, PlayerPrefs.GetFloat ("HighScore"));
        Assert.Equal ("NEW HIGH SCORE", Get<Text> ("NewHighScore").text);
        Tap ("Continue");
        Signal ();
        // Six frames more than the winning round, so the time reads 0.6 and the stored 0.5 stays.
        Frames (34);
        Tap ();
        Assert.Equal ("Time: 0.6", Get<Text> ("Time").text);
        Assert.Equal (0.5f, PlayerPrefs.GetFloat ("HighScore"));
        Assert.Equal ("", Get<Text> ("NewHighScore").text);
        Tap ("WinQuit");
        Frames (1);
        Assert.Equal ("Best Time:0.5", Get<Text> ("BestTime").text);
        Assert.Contains ("HighScore=0.5", File.ReadAllLines ("PlayerPrefs.txt"));
    }

    [Fact]
    public void CloudsDriftLeftAndJumpRightAtTheLimit () {
        var cloud = Find ("Cloud1").transform;
        var x = cloud.position.x;
        Frames (1);
        // One frame drifts the cloud by speed / 60; compared to four places since float steps add
        // up.
        Assert.Equal (x - CloudMove.speed / 60, cloud.position.x, 4);
        // Steps until the cloud's x goes up, at most 600 frames.
        for (int i = 0; i < 600 && cloud.position.x <= x; i++) {
            x = cloud.position.x;
            Frames (1);
        }
        // The expected x is one jump of 22.5 plus that frame's usual drift.
        Assert.Equal (x + 22.5f - CloudMove.speed / 60, cloud.position.x, 3);
    }

    [Fact]
    public void GameObjectsGoWhenARoundEndsWithOneDifficulty () {
        Tap ("Play");
        Assert.NotNull (Find ("GameObjects"));
        // With two difficulties set, nothing goes.
        Timer.Hard = true;
        Tap ();
        Assert.NotNull (Find ("GameObjects"));
        Timer.Hard = false;
        Frames (1);
        Assert.Null (Find ("GameObjects"));
    }
}
