/*
 * Handles taps on the result-screen buttons in the duel scene. Each touch that ends casts a ray of
 * up to 6 units from the main camera and compares the hit rigidbody with each button. Quit buttons
 * reset the shared Timer counters and load StartMenuScene. PlayAgain, Continue and Retry undo the
 * win, loss or tie shifts of the sprites and banners, arm Timer for a new round and reload
 * DuelScene. The static IsButtonPressed and HasMoved flags pass the press on to the
 * text-destroying scripts and stop the sprites from being shifted twice.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DuelSceneButtonTouch : MonoBehaviour {

    public Rigidbody PlayAgain;
    public Rigidbody WinQuit;
    public Rigidbody LoseQuit;
    public Rigidbody TieQuit;

    public Rigidbody Continue;
    public Rigidbody Retry;

    public GameObject YouWin;

    public GameObject YouLose;
    public GameObject Tie;
    public GameObject Player;
    public GameObject Enemy;

    public Renderer WinQuitButtonRenderer;
    public Renderer LoseQuitButtonRenderer;
    public Renderer TieQuitButtonRenderer;
    public Renderer PlayAgainButtonRenderer;
    public Renderer ContinueButtonRenderer;
    public Renderer RetryButtonRenderer;
    public Color NotPressedColor;
    public Color PressedColor;

    /// <summary>
    /// Set by every button handled here; DestroyFalseStartText destroys its object while it is
    /// true, and DestroyWinLoseTieText destroys its object and clears it.
    /// </summary>
    public static bool IsButtonPressed;
    /// <summary>
    /// Guards the sprite shifts so each round's offsets apply once; Timer.Update clears it every
    /// frame while a duel runs, and StartMenuGameFalse clears it on the menu.
    /// </summary>
    public static bool HasMoved;
    // Use this for initialization
    void Start () {
        // All six renderer fields must be assigned, or Start throws before any button is reset to
        // the unpressed color.
        WinQuitButtonRenderer.material.color = NotPressedColor;
        LoseQuitButtonRenderer.material.color = NotPressedColor;
        TieQuitButtonRenderer.material.color = NotPressedColor;
        PlayAgainButtonRenderer.material.color = NotPressedColor;
        ContinueButtonRenderer.material.color = NotPressedColor;
        RetryButtonRenderer.material.color = NotPressedColor;
    
	}
	
	// Update is called once per frame
	void Update () {
        
        foreach (Touch touch in Input.touches) {
            if (touch.phase == TouchPhase.Ended) {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
                Debug.DrawRay (ray.origin, ray.direction * 20, Color.blue);
                // Hits beyond 6 units are ignored; a collider with no rigidbody gives a null RB,
                // which matches no assigned button.
                if (Physics.Raycast (ray, out hit, 6)) {

                    Rigidbody RB = hit.rigidbody;
                    if (RB == WinQuit) {
                        WinQuitButtonRenderer.material.color = PressedColor;
                        // LoadScene takes effect after this frame, so the statements below still
                        // run and the reset state is in place when the menu loads.
                        SceneManager.LoadScene ("StartMenuScene");
                        Timer.AttackTimer = 0;
                        IsButtonPressed = true;
                        Timer.PlayPressed = false;
                        WinQuitButtonRenderer.material.color = NotPressedColor;
                    }
                    if (RB == LoseQuit) {
                        LoseQuitButtonRenderer.material.color = PressedColor;
                        SceneManager.LoadScene ("StartMenuScene");
                        Timer.AttackTimer = 0;
                        IsButtonPressed = true;
                        Timer.PlayPressed = false;
                        // Only the lose path clears HasLost, which WriteTime checks before
                        // recording a best time.
                        Timer.HasLost = false;
                        LoseQuitButtonRenderer.material.color = NotPressedColor;
                    }
                    if (RB == TieQuit) {
                        TieQuitButtonRenderer.material.color = PressedColor;
                        SceneManager.LoadScene ("StartMenuScene");
                        Timer.AttackTimer = 0;
                        IsButtonPressed = true;
                        Timer.PlayPressed = false;
                        TieQuitButtonRenderer.material.color = NotPressedColor;
                    }
                    if (RB == PlayAgain && HasMoved == false) {
                        PlayAgainButtonRenderer.material.color = PressedColor;
                        Timer.PlayPressed = true;
                        Timer.Game = true;
                        Timer.AttackTimer = 0;
                        // Moves the lose banner up 8 and Enemy right 7, the opposite of the -8
                        // banner and -7 shifts Timer applies on a loss.
                        YouLose.transform.Translate (new Vector3 (0, 8, 0));

                        Enemy.transform.Translate (new Vector3 (7, 0, 0));
                        IsButtonPressed = true;
                        HasMoved = true;
                        SceneManager.LoadScene ("DuelScene");
                        Timer.HasLost = false;
                        PlayAgainButtonRenderer.material.color = NotPressedColor;
                    }
                    if (RB == Continue && HasMoved == false) {
                        ContinueButtonRenderer.material.color = PressedColor;
                        Timer.PlayPressed = true;
                        Timer.Game = true;
                        Timer.PlayerWins = false;
                        Timer.AttackTimer = 0;
                        // These are the opposite of the +7 Player and -8 banner shifts Timer
                        // applies on a win; PlayerWins is cleared so the next round starts
                        // undecided.
                        YouWin.transform.Translate (new Vector3 (0, 8, 0));
                        Player.transform.Translate (new Vector3 (-7, 0, 0));
                        SceneManager.LoadScene ("DuelScene");
                        IsButtonPressed = true;
                        HasMoved = true;
                        ContinueButtonRenderer.material.color = NotPressedColor;
                    }
                    if (RB == Retry && HasMoved == false) {
                        RetryButtonRenderer.material.color = PressedColor;
                        Timer.Game = true;
                        Timer.PlayPressed = true;
                        Timer.AttackTimer = 0;
                        // Player -3 and Enemy +3 invert Timer's tie offsets of +3 and -3.
                        Tie.transform.Translate (new Vector3 (0, 8, 0));
                        Player.transform.Translate (new Vector3 (-3, 0, 0));
                        Enemy.transform.Translate (new Vector3 (3, 0, 0));
                        SceneManager.LoadScene ("DuelScene");
                        IsButtonPressed = true;
                        HasMoved = true;
                        RetryButtonRenderer.material.color = NotPressedColor;
                    }
                    // Runs on the first ray hit while the menu's play flag is set. The win and
                    // lose flags choose which sprite to shift back, and both being true means a
                    // tie.
                    if (MainMenuButtonTouch.play && HasMoved == false) {
                        if (Timer.PlayerWins == true && Timer.PlayerLoses == false) {
                            Player.transform.Translate (new Vector3 (-7, 0, 0));
                            HasMoved = true;
                        }
                        if (Timer.PlayerLoses == true && Timer.PlayerWins == false) {
                            Enemy.transform.Translate (new Vector3 (7, 0, 0));
                            HasMoved = true;
                        }
                        if (Timer.PlayerWins == true && Timer.PlayerLoses == true) {
                            Player.transform.Translate (new Vector3 (-3, 0, 0));
                            Enemy.transform.Translate (new Vector3 (3, 0, 0));
                            HasMoved = true;
                        }
                        Timer.PlayPressed = true;
                        Timer.AttackTimer = 0;
                        Timer.Game = true;
                        // Clearing play makes this block run once per arrival from the menu.
                        MainMenuButtonTouch.play = false;
                    }
                }
                

            }
        }
	}
}
