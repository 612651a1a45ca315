/*
 * Prepares stored preferences on start and loads the Home scene about three seconds after the
 * first frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

 
[Serializable]
public class Intro : MonoBehaviour
{
    public void Start()
    {
        PlayerPrefs.SetInt("ShowRocketSelect", 0);
        int _Sound = PlayerPrefs.GetInt("Sound_Option");
        // A missing key reads as 0, so the sound option defaults to 1 on a first run.
        if (_Sound < 1) PlayerPrefs.SetInt("Sound_Option", 1);
        if (PlayerPrefs.GetString("PayMentItemEndDateTime").Length < 1) PlayerPrefs.SetString("PayMentItemEndDateTime", "2016-03-03 12:12:12");
    }

    // Update is called once per frame
    public void Update()
    {
        // Every frame starts another waitStart, and the first one to finish loads Home about three
        // seconds after the first frame.
        StartCoroutine("waitStart");
    }

    public IEnumerator waitStart()
    {
        yield return new WaitForSeconds(3.0f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Home");
    }

    /// <summary>
    /// Clears the stored rocket and high score entries and sets gold to zero.
    /// </summary>
    public void reset()
    {
        PlayerPrefs.SetString("SelectRocketName", null);
        PlayerPrefs.SetString("UserRocketsList", null);
        PlayerPrefs.SetString("HighScore", null);
        PlayerPrefs.SetInt("TotalGold", 0);

    }

    public void GiveGold(Int32 Amount)
    {
        // Sets the total to Amount rather than adding it to the current gold.
        PlayerPrefs.SetInt("TotalGold", Amount);
    }

}
