/*
 * Checks whether the paid shield is offered and applied, given the end time and last login stored
 * as UTC strings before Home loads.
 */
using UnityEngine;
using Xunit;

public class ShieldTests : GameTest
{
    /// <summary>
    /// The flag makes Home open the rocket-select popup, and the wait runs before objects are
    /// looked up.
    /// </summary>
    static void OpenRocketSelect()
    {
        PlayerPrefs.SetInt("ShowRocketSelect", 1);
        Engine.LoadScene("Home");
        Run("wait 1.1");
    }

    [Fact]
    public void A_passed_end_time_turns_the_shield_off()
    {
        // A whole number of hours ago: the span's seconds part is 0.
        PlayerPrefs.SetString("PayMentItemEndDateTime", UtcIn(-3600));
        OpenRocketSelect();
        Assert.Null(Find("SelectShield"));
        Assert.Null(Find("RemainTime"));
        StartRun();
        Assert.Equal(0, Int("Continue_Count"));
        Assert.Null(Find("/Player_obj_rocket/Shield"));
    }

    [Fact]
    public void An_end_time_ahead_shows_the_time_left_and_a_trap_only_flickers_the_rocket()
    {
        // 7170 seconds ahead is 1 h 59 min 30 s, so the ones digits of the hours and minutes read
        // 1 and 9.
        PlayerPrefs.SetString("PayMentItemEndDateTime", UtcIn(2 * 3600 - 30));
        OpenRocketSelect();
        Assert.NotNull(Find("SelectShield"));
        Assert.Equal(("1", "9"), (Find("/RocketSelectPopUpObj/Shield_RemainTime/RemainTime/Hours/Digit0").GetComponent<SpriteRenderer>().sprite.name,
            Find("/RocketSelectPopUpObj/Shield_RemainTime/RemainTime/Minutes/Digit0").GetComponent<SpriteRenderer>().sprite.name));
        StartRun();
        Assert.NotNull(Find("/Player_obj_rocket/Shield"));
        Climb(4);
        // The first trap only lowers the rocket's alpha and the run stays in Main; after more
        // climbing the rocket is opaque again, and a second trap ends the run.
        HitTrap();
        Climb(6);
        Assert.Equal("Main", Engine.SceneName);
        Assert.NotEqual(1, Rocket.GetComponent<Renderer>().material.color.a);
        Climb(10);
        Assert.Equal(1, Rocket.GetComponent<Renderer>().material.color.a);
        HitTrap();
        Run("wait 1.1");
        Assert.Equal("Result", Engine.SceneName);
    }

    [Fact]
    public void A_last_login_in_the_future_turns_the_shield_off()
    {
        PlayerPrefs.SetString("PayMentItemEndDateTime", UtcIn(3600));
        // A last login ten minutes ahead turns the shield off even though the end time is still an
        // hour away.
        PlayerPrefs.SetString("LastLoginDate", UtcIn(600));
        OpenRocketSelect();
        Assert.Null(Find("SelectShield"));
        StartRun();
        Assert.Equal(0, Int("Continue_Count"));
    }
}
