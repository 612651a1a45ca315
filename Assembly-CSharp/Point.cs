/*
 * Writes score or message text into the Text component on this same object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


[Serializable]
public class Point : MonoBehaviour
{
    public Int32 score = 0;
    public void Start()
    {

    }

    public void Update()
    {

    }
    public void HeighUP(Int32 val)
    {
        var ScoreText = this.GetComponent("Text") as Text;
        score = val;
        // The rich text colour tag is applied only to the number.
        ScoreText.text = "<color=#E9F2F9>" + score + "</color>";
    }

    public void ShowText(String comment)
    {
        var ScoreText = this.GetComponent("Text") as Text;
        ScoreText.text =  comment;
    }

    public void RemainBestHeight(Int32 val)
    {
        var ScoreText = this.GetComponent("Text") as Text;
        var savedVal = PlayerPrefs.GetInt("HighScore");
        // The shown value is the gap to the saved best: 40 against a best of 55 shows -15, while
        // 55 or more shows New Best!.
        score = val - savedVal;
        if (score > -1) ScoreText.text = "<color=red>New Best!</color>";
        else ScoreText.text = string.Empty + score;
    }

}
