using UnityEngine;
using UnityEngine.UI;

public class WriteTime : MonoBehaviour {

    public Text Time;
    public Text NewHighScoreText;
    public static float time;
    /// <summary>
    /// The value 1 marks that no best time exists yet and forces the first valid round to be
    /// recorded.
    /// </summary>
    public static float lowestTime = 1;

    private void Start()
    {
        // With no stored best time, the sentinel 1 is saved first so later comparisons have a
        // value.
        if (PlayerPrefs.GetFloat("HighScore") > 0)
        {

        }
        else {
            Save.SaveHighScore();
        }
        lowestTime = PlayerPrefs.GetFloat("HighScore");
    }
    // Update is called once per frame
    void Update () {
        // Integer maths turns frames into seconds at 60 fps: 30 frames → 30*5/3 = 50 → 0.5 s.
        time = Timer.AttackTimer * 5 / 3;
        time = time / 100;

        Time.text = "Time: " + time;
       
        if (Timer.Game == false && Timer.AttackTimer < Timer.AttackTimerReq && Timer.HasLost == false) {
            // && binds tighter than ||, so the sentinel lets the first win in, and a time of 0 (a
            // false start) is never recorded.
            if (time < PlayerPrefs.GetFloat("HighScore") && time > 0|| lowestTime == 1 && time > 0) {
                lowestTime = time;
                Save.SaveHighScore();
                NewHighScoreText.text = "NEW HIGH SCORE";
            }

        }
        

	}
}
