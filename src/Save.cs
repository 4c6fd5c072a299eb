/*
 * Stores WriteTime.lowestTime under the PlayerPrefs key HighScore and writes the preferences to
 * disk.
 */
using UnityEngine;

public class Save : MonoBehaviour {

    public static void SaveHighScore()
    {
        PlayerPrefs.SetFloat("HighScore", WriteTime.lowestTime);
        PlayerPrefs.Save();
        
    }

    public static void LoadHighScore()
    {
        PlayerPrefs.GetFloat("HighScore");
        
    }

}
