using UnityEngine;
using Xunit;

public class IntroTests : GameTest
{
    [Fact]
    public void First_run_sets_sound_on_and_the_shield_default_then_goes_home_after_3s()
    {
        Engine.LoadScene("Intro");
        // Home comes between 2.9 and 3.1 s.
        Run("wait 2.9");
        Assert.Equal(1, Int("Sound_Option"));
        // A fixed end time in the past, so a new player has no shield.
        Assert.Equal("2016-03-03 12:12:12", PlayerPrefs.GetString("PayMentItemEndDateTime"));
        Assert.Equal("Intro", Engine.SceneName);
        Run("wait 0.2");
        Assert.Equal("Home", Engine.SceneName);
    }

    [Fact]
    public void Saved_sound_off_stays_off()
    {
        PlayerPrefs.SetInt("Sound_Option", 2);
        Engine.LoadScene("Intro");
        Run("wait 0.1");
        Assert.Equal(2, Int("Sound_Option"));
    }

    [Fact]
    public void Reset_clears_the_saved_game_and_GiveGold_sets_the_gold()
    {
        PlayerPrefs.SetString("UserRocketsList", "|Rocket2|");
        PlayerPrefs.SetInt("HighScore", 500);
        Engine.LoadScene("Intro");
        Run("send Intro GiveGold 5000");
        Assert.Equal(5000, Int("TotalGold"));
        // Reset zeroes gold and high score and empties the owned list.
        Run("send Intro reset");
        Assert.Equal(0, Int("TotalGold"));
        Assert.Equal(0, Int("HighScore"));
        Assert.Equal("", PlayerPrefs.GetString("UserRocketsList"));
    }

    [Fact]
    public void Loading_goes_to_main_after_1s()
    {
        Engine.LoadScene("Loading");
        // Main comes between 0.9 and 1.1 s.
        Run("wait 0.9");
        Assert.Equal("Loading", Engine.SceneName);
        Run("wait 0.2");
        Assert.Equal("Main", Engine.SceneName);
    }
}
