using UnityEngine;
using UnityEngine.UI;

public class LevelText : MonoBehaviour {

    public Text Level;

    // Update is called once per frame
    void Update()
    {
        // Reads the static level each frame, so the text follows wins and losses without events.
        Level.text = "Level:" + Timer.Level;

    }
}
