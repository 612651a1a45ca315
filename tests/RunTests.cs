using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    [Fact]
    public void Taps_climb_and_score_a_pause_holds_and_a_trap_ends_the_run()
    {
        PlayerPrefs.SetInt("HighScore", 10);
        StartRun();
        Assert.NotNull(Find("HowtoPlay(Clone)"));
        float start = Rocket.transform.position.y;
        Climb(12);
        // Twelve taps must climb more than 10 units.
        Assert.True(Rocket.transform.position.y > start + 10);
        Assert.Null(Find("HowtoPlay(Clone)"));
        int score = Int("Now_Score");
        // Passing the saved best of 10 makes the high score follow the run's score.
        Assert.Equal((score, score.ToString()), (Int("HighScore"), Number("/UI_Score")));
        // The first UpArrow pauses, so the score holds; the second resumes.
        Run("key UpArrow", "wait 0.5");
        Assert.Equal(score, Int("Now_Score"));
        Run("key UpArrow");
        HitTrap();
        Assert.Contains("vibrate", Engine.Lines);
        Run("wait 1.1");
        Assert.Equal("Result", Engine.SceneName);
    }

    [Fact]
    public void Falling_five_below_the_highest_point_ends_the_run()
    {
        StartRun();
        // One tap, then a fall: still Main at 0.5 s, Result by 1 s.
        Run("tap left", "wait 0.5");
        Assert.Equal("Main", Engine.SceneName);
        Run("wait 0.5");
        Assert.Equal("Result", Engine.SceneName);
    }

    [Fact]
    public void An_unknown_saved_rocket_flies_the_first_and_saves_its_name()
    {
        PlayerPrefs.SetString("SelectRocketName", "Gone");
        Engine.LoadScene("Main");
        Run("wait 0.1");
        Assert.Equal("Rocket1", Rocket.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Rocket1", PlayerPrefs.GetString("SelectRocketName"));
    }

    [Fact]
    public void Traps_and_barricades_are_picked_by_height_step()
    {
        StartRun();
        // Height 120 picks the third step; 1000 picks Trap21 and one of barricades 16 to 19.
        Rocket.transform.position = new Vector3(0, 120, 0);
        Run("wait 0.9");
        Assert.NotNull(Find("Trap3(Clone)"));
        Assert.NotNull(Find("Barricade3(Clone)"));
        Rocket.transform.position = new Vector3(0, 1000, 0);
        Run("wait 0.9");
        Assert.NotNull(Find("Trap21(Clone)"));
        Assert.Contains(new[] { "Barricade16(Clone)", "Barricade17(Clone)", "Barricade18(Clone)", "Barricade19(Clone)" }, n => Find(n) != null);
    }

    [Fact]
    public void The_eraser_removes_traps_far_below_and_a_touch_shows_gold()
    {
        StartRun();
        Find("Eraser").transform.position = new Vector3(0, -13, 1);
        Climb(12);
        var eraser = Find("Eraser").transform.position;
        var trap = Object.Instantiate(Find("GameControl").GetComponent<GameControl>().Trap_Step1[0], eraser, Quaternion.identity);
        Engine.Frame();
        // A destroyed object compares as false.
        Assert.False(trap);
        Engine.MousePosition = Camera.main.WorldToScreenPoint(Rocket.transform.position);
        Engine.MouseUp = true;
        Engine.Frame();
        Assert.NotNull(Find("TouchGoldEffect(Clone)"));
    }
}
