using UnityEngine;
using Xunit;

public class ResultTests : GameTest
{
    static void ShowResult(int score, int highScore, int gold)
    {
        PlayerPrefs.SetInt("Now_Score", score);
        PlayerPrefs.SetInt("HighScore", highScore);
        PlayerPrefs.SetInt("TotalGold", gold);
        Engine.LoadScene("Result");
        // Gives the popup time to count up and open.
        Run("wait 0.6");
    }

    [Fact]
    public void Result_adds_the_runs_gold_once_and_shows_a_tied_score_as_new_best()
    {
        ShowResult(1250, 1250, 100);
        // 100 saved plus the run's 12 gives 112, added once on load.
        Assert.Equal((112, "12"), (Int("TotalGold"), Number("/ResultPopUp/ResultPopUpBottom/ResultPopUpGold/imgGold_Result")));
        Assert.Equal(("1250", "1250"), (Text("/Canvas/Score_text/Score"), Text("/Canvas/HighScore_text/HighScore")));
        // A score equal to the best counts as new best; the line shows only below it.
        Assert.Equal("NewBestScoreText", Find("ScoreTitle").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Find("ResultPopUp").GetComponent<Animator>().GetBool("Action"));
        Assert.Null(Find("Line"));
        Run("key Escape");
        Assert.Equal("Home", Engine.SceneName);
    }

    [Fact]
    public void A_lower_score_shows_the_line()
    {
        ShowResult(900, 1000, 0);
        Assert.NotNull(Find("Line"));
        Assert.Equal("ScoreText", Find("ScoreTitle").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void Reward_buttons_add_gold_and_count_the_shown_gold_up()
    {
        ShowResult(1250, 0, 0);
        const string gold = "/ResultPopUp/ResultPopUpBottom/ResultPopUpGold/imgGold_Result";
        // Doubles the run's 12 to 24; the shown gold counts up, so it is not there yet.
        Run("send ResultPopUp RewardPluseGold 2.0");
        Assert.NotEqual("24", Number(gold));
        Run("wait 0.2");
        Assert.Equal((24, "24"), (Int("TotalGold"), Number(gold)));
        // A factor of 1.0 adds another 12: 36.
        Run("send ResultPopUp RewardClickPluseGold 1.0", "wait 0.2");
        Assert.Equal((36, "36"), (Int("TotalGold"), Number(gold)));
    }

    [Fact]
    public void Text_displays_show_height_distance_to_best_and_text()
    {
        ShowResult(0, 100, 0);
        Run("send Score HeighUP 37");
        Assert.Equal("<color=#E9F2F9>37</color>", Text("Score"));
        Run("send Score RemainBestHeight 80");
        // 80 against a best of 100 shows -20; reaching 100 shows New Best.
        Assert.Equal("-20", Text("Score"));
        Run("send Score RemainBestHeight 100");
        Assert.Equal("<color=red>New Best!</color>", Text("Score"));
        Run("send Score ShowText hello");
        Assert.Equal("hello", Text("Score"));
    }
}
