/*
 * Runs the result screen. On start it works out the gold earned this round from the touch count
 * and score stored in PlayerPrefs, adds it to the saved total, and switches the title to the
 * new-best look when the score reaches the saved high score. Update lets Escape return to the Home
 * scene and, for the first half second, sends the earned gold to a gold display object by message.
 * The two reward methods recompute the same gold figure, add it to the total again and send a
 * multiplied amount to that display.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class ResultScoreView : MonoBehaviour
{
    public GameObject ScoreTitleObj;
    public Sprite ScoreText;
    public Sprite NewBestScoreText;

    public GameObject PenObj;
    public GameObject LineObj;

    public Animator _NewRecodeAnim;

    int Saved_HighScore;
    int Now_Score;
    int NowGetGold;
    float ShowTime;
    int TouchGold;
    // Use this for initialization

    public void Start()
    {
        TouchGold = PlayerPrefs.GetInt("TouchCount");
        Saved_HighScore = PlayerPrefs.GetInt("HighScore");
        Now_Score = PlayerPrefs.GetInt("Now_Score");

        // One gold per touch plus one per hundred points, rounded. For example, 12 touches and a
        // score of 1,260 give 12 + round(12.6) = 25.
        NowGetGold = (int)(TouchGold + Mathf.Round(Now_Score * 0.01f));

        int totalGold = PlayerPrefs.GetInt("TotalGold");
        int GetTotalGold = NowGetGold + totalGold;
        PlayerPrefs.SetInt("TotalGold",GetTotalGold);

        // An equal score also counts as a new best, since the check is <=.
        if (Saved_HighScore <= Now_Score)
        {
            LineObj.SetActive(false);
            (ScoreTitleObj.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = NewBestScoreText;
            ScoreTitleObj.transform.position = new Vector3(-1, ScoreTitleObj.transform.position.y, ScoreTitleObj.transform.position.z);

            _NewRecodeAnim.SetBool("Action", true);
        }
        else
            LineObj.SetActive(true);

    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PlayerPrefs.SetInt("ShowRocketSelect",0);
            SceneManager.LoadScene("Home");
        }

        ShowTime += Time.deltaTime;
        // The message is sent every frame during the first 0.5 seconds, not only once.
        if (ShowTime < 0.5f)
            GameObject.Find("/ResultPopUp/ResultPopUpBottom/ResultPopUpGold/imgGold_Result").SendMessage("ShowNumbers_left", NowGetGold);
    }

    // 원래 획득 골드량에 광고 보고 증가하는 계수량 받기.
    public void RewardPluseGold(float multiple)
    {
        NowGetGold = (int)(TouchGold + Mathf.Round(Now_Score * 0.01f));
        // A multiplier of 0 is treated as 2. Only the base gold is added to TotalGold here, while
        // the display gets the multiplied value. With 25 base gold and a multiplier of 0, the
        // display gets 50 and TotalGold rises by 25, for 50 in total with Start's addition.
        if (multiple == 0)
            multiple = 2f;
        float PluseGold = NowGetGold * multiple;

        PlayerPrefs.SetInt("TotalGold", PlayerPrefs.GetInt("TotalGold") + NowGetGold);

        GameObject.Find("imgGold_Result").SendMessage("GoldPluse", PluseGold);
    }

    public void RewardClickPluseGold(float multiple)
    {
        // The multiple argument is not used, and the display always receives three times the base
        // gold.
        NowGetGold = (int)(TouchGold + Mathf.Round(Now_Score * 0.01f));
        int PluseGold = NowGetGold*3;

        PlayerPrefs.SetInt("TotalGold", PlayerPrefs.GetInt("TotalGold") + NowGetGold);

        GameObject.Find("imgGold_Result").SendMessage("GoldPluse", (float)PluseGold);
    }

    // 획득 점수에 하단에 선으로 긋는 모션 - 현재 사용 X.
    public IEnumerator PenAnim(GameObject Tobj)
    {
        Tobj.transform.position = new Vector3(-1.9f, Tobj.transform.position.y, Tobj.transform.position.z);

        LineObj.SetActive(true);
        LineObj.transform.localScale = new Vector3(0, LineObj.transform.localScale.y, LineObj.transform.localScale.z);		

        // Each step grows the line's x scale by 0.05, capped at 1, and slides the object right
        // until x reaches 3.25, waiting 0.01 seconds between steps.
        for (float i = 1.5f; i >= 0; i -= 0.05f)
        {
            if (LineObj.transform.localScale.x < 1)
                LineObj.transform.localScale = new Vector3(LineObj.transform.localScale.x + 0.05f, LineObj.transform.localScale.y, LineObj.transform.localScale.z);
            else
                LineObj.transform.localScale = new Vector3(1, LineObj.transform.localScale.y, LineObj.transform.localScale.z);

            if (Tobj.transform.position.x < 3.25f)
                Tobj.transform.position = new Vector3(Tobj.transform.position.x + Time.deltaTime * 15, Tobj.transform.position.y, Tobj.transform.position.z);
            else
                Tobj.transform.position = new Vector3(3.25f, Tobj.transform.position.y, Tobj.transform.position.z);

            yield return new WaitForSeconds(0.01f);
        }

        // This loop only waits, holding the pose before the final drift to the right.
        for (float i = 1f; i >= 0; i -= 0.05f)
        {
            yield return new WaitForSeconds(0.01f);
        }
        for (float i = 1.5f; i >= 0; i -= 0.05f)
        {
            Tobj.transform.position = new Vector3(Tobj.transform.position.x + Time.deltaTime * 5, Tobj.transform.position.y, Tobj.transform.position.z);
            yield return new WaitForSeconds(0.01f);
        }
    }
}
