/*
 * Drives the start menu. On each touch that ends, a ray of up to 6 units from the main camera
 * picks a button by its rigidbody. Difficulty buttons set one of Timer's static difficulty flags,
 * reset Timer.Level to 1 and recolor the three buttons so only the chosen one looks pressed. Play
 * sets Timer.Game, Timer.PlayPressed and the static play flag, then loads DuelScene, where
 * DuelSceneButtonTouch reads play and clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuButtonTouch : MonoBehaviour {

    public float speed;
    public Rigidbody Play;
    public Rigidbody Easy;
    public Rigidbody Hard;
    public Rigidbody Impossible;
    public Renderer PlayButtonRenderer;
    public Renderer EasyButtonRenderer;
    public Renderer HardButtonRenderer;
    public Renderer ImpossibleButtonRenderer;
    public Color NotPressedColor;
    public Color PressedColor;

    public static bool IsButtonPressed;

    public static bool HasMoved;
    /// <summary>
    /// Static so it survives the scene load; DuelSceneButtonTouch reads it on its next ray hit and
    /// sets it back to false.
    /// </summary>
    public static bool play;
    private int WaitTimer;

    // Use this for initialization
    void Start () {
        // Restores the highlight for the difficulty held in Timer's static flags, which persist
        // between scenes; unless exactly one flag is set, the difficulty buttons keep their
        // material colors.
        if (Timer.Easy == true && Timer.Hard == false && Timer.Impossible == false) {
            EasyButtonRenderer.material.color = PressedColor;
            HardButtonRenderer.material.color = NotPressedColor;
            ImpossibleButtonRenderer.material.color = NotPressedColor;
        }
        if (Timer.Easy == false && Timer.Hard == true && Timer.Impossible == false)
        {
            EasyButtonRenderer.material.color = NotPressedColor;
            HardButtonRenderer.material.color = PressedColor;
            ImpossibleButtonRenderer.material.color = NotPressedColor;
        }
        if (Timer.Easy == false && Timer.Hard == false && Timer.Impossible == true)
        {
            EasyButtonRenderer.material.color = NotPressedColor;
            HardButtonRenderer.material.color = NotPressedColor;
            ImpossibleButtonRenderer.material.color = PressedColor;
        }
        PlayButtonRenderer.material.color = NotPressedColor;
 
    }

	
	// Update is called once per frame
	void Update () {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Ended)
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                Debug.DrawRay(ray.origin, ray.direction * 20, Color.blue);
                // Hits beyond 6 units are ignored; a collider without a rigidbody gives a null RB,
                // which matches no assigned button.
                if (Physics.Raycast(ray, out hit, 6))
                {
                    Rigidbody RB = hit.rigidbody;
                    if (RB == Easy)
                    {
                        EasyButtonRenderer.material.color = PressedColor;
                        HardButtonRenderer.material.color = NotPressedColor;
                        ImpossibleButtonRenderer.material.color = NotPressedColor;
                        // Changing difficulty restarts progress at level 1.
                        Timer.Level = 1;
                        Timer.Easy = true;
                        Timer.Hard = false;
                        Timer.Impossible = false;
                    }
                    if (RB == Hard)
                    {
                        EasyButtonRenderer.material.color = NotPressedColor;
                        HardButtonRenderer.material.color = PressedColor;
                        ImpossibleButtonRenderer.material.color = NotPressedColor;
                        Timer.Level = 1;
                        Timer.Easy = false;
                        Timer.Hard = true;
                        Timer.Impossible = false;
                    }
                    if (RB == Impossible)
                    {
                        EasyButtonRenderer.material.color = NotPressedColor;
                        HardButtonRenderer.material.color = NotPressedColor;
                        ImpossibleButtonRenderer.material.color = PressedColor;
                        Timer.Level = 1;
                        Timer.Easy = false;
                        Timer.Hard = false;
                        Timer.Impossible = true;
                    }

                    if (RB == Play)
                    {
                        play = true;
                        PlayButtonRenderer.material.color = PressedColor;
                        // Game true lets Timer's Update run the duel countdown once DuelScene
                        // loads.
                        Timer.Game = true;

                        PlayButtonRenderer.material.color = NotPressedColor;
                      // Statements after LoadScene still execute, because Unity switches scenes
                      // only after the current frame, so PlayPressed is set before DuelScene
                      // starts.
                      SceneManager.LoadScene("DuelScene");
                        Timer.PlayPressed = true;


                    }
                }

            }
        }




    }
}
