using UnityEngine;
using UnityEngine.UI;

public class LevelText : MonoBehaviour {

    public Text Level;
    int LevelNumber;

    // Update is called once per frame
    void Update()
    {
        LevelNumber = Timer.Level;
        // Reads the static level each frame, so the text follows wins and losses without events.
        Level.text = "Level:" + Timer.Level;

    }
}
