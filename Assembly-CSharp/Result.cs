/*
 * Reads the saved best score and the last run's score when the scene starts, sends each as text to
 * its label by a ShowText message, and loads the Home scene when Escape is pressed.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class Result : MonoBehaviour
{
    int Saved_HighScore;
    int Now_Score;

    // Use this for initialization
    public void Start()
    {
        // Keys that were never set read as 0.
        Saved_HighScore = PlayerPrefs.GetInt("HighScore");
        Now_Score = PlayerPrefs.GetInt("Now_Score");

        // Each score is sent as a string built from its int.
        GameObject.Find("/Canvas/HighScore_text/HighScore").SendMessage("ShowText", "" + Saved_HighScore);
        GameObject.Find("/Canvas/Score_text/Score").SendMessage("ShowText", "" + Now_Score);
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            SceneManager.LoadScene("Home");
    }
}
