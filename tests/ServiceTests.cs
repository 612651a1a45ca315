/*
 * Drives scenes through the shared test harness and checks the ad, leaderboard and sign-in
 * services by the lines the engine records and by popup positions.
 */
using GooglePlayGames;
using GPGSManager;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
    [Theory]
    [InlineData(1, 1)]
    [InlineData(0, 0)]
    public void The_end_of_a_run_shows_a_loaded_interstitial_once(int ready, int shown)
    {
        StartRun();
        // Set after the run starts but before it ends: a flag of 1 expects exactly one
        // interstitial line, and 0 expects none.
        PlayerPrefs.SetInt("FullAds_Redy", ready);
        Run("tap left", "wait 1");
        Assert.Equal("Result", Engine.SceneName);
        Assert.Equal(shown, Engine.Lines.FindAll(l => l == "interstitial ad shown: AD_UNIT_ID_PLACEHOLDER").Count);
    }

    [Fact]
    public void The_score_board_button_opens_the_leaderboard()
    {
        Engine.LoadScene("Home");
        Run("click Btn_ScoreBoard");
        Assert.Contains("leaderboard shown: " + GPGSIds.leaderboard_star_rocket_7, Engine.Lines);
    }

    [Theory]
    [InlineData("Home")]
    [InlineData("Result")]
    public void Without_sign_in_the_login_popup_shows_and_closes(string scene)
    {
        // With sign-in refused, the button opens the login popup instead of the board: the popup
        // sits at y 1.67 when open and -23 when closed, in both scenes.
        PlayGamesPlatform.Instance.RefuseSignIn = true;
        Engine.LoadScene(scene);
        Run("click Btn_ScoreBoard");
        Assert.Equal(1.67f, Find("GameCenterLoginPopUp").transform.position.y);
        Assert.DoesNotContain("leaderboard shown: " + GPGSIds.leaderboard_star_rocket_7, Engine.Lines);
        Run("click BtnLoginClose");
        Assert.Equal(-23, Find("GameCenterLoginPopUp").transform.position.y);
    }
}
