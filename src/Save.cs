using UnityEngine;

public class Save : MonoBehaviour {

    public static void SavePosition()
    {
        // Stores the current in-memory best time, not the time of the last round.
        PlayerPrefs.SetFloat("HighScore", WriteTime.lowestTime);
        PlayerPrefs.Save();
        
    }

    public static void LoadPosition()
    {
        PlayerPrefs.GetFloat("HighScore");
        
    }

}
