using UnityEngine;
using UnityEngine.UI;

public class WriteHighScore : MonoBehaviour {
    public Text HighScoreText;

    // Update is called once per frame
    void Update () {
        // Reads the stored value every frame. It is 0 when nothing has been saved yet.
        HighScoreText.text = "Best Time:" + PlayerPrefs.GetFloat ("HighScore");
	}
}
