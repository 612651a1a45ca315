using UnityEngine;
using Xunit;

public class HomeTests : GameTest
{
    /// <summary>
    /// Ends with a slash so rocket names can be appended.
    /// </summary>
    const string List = "/RocketSelectPopUpObj/RocketsListPages/";

    static void OpenRocketSelect(int gold)
    {
        PlayerPrefs.SetInt("TotalGold", gold);
        Engine.LoadScene("Home");
        Run("send UI Btn_Rocket_Select_PopUp");
    }

    [Fact]
    public void Back_key_quits()
    {
        Engine.LoadScene("Home");
        Run("key Escape");
        Assert.Contains("quit", Engine.Lines);
    }

    [Fact]
    public void Menu_buttons_change_scenes()
    {
        Engine.LoadScene("Intro");
        Run("wait 0.1", "send UI Btn_intro_go_home", "wait 0.1");
        // Going home from the intro opens the rocket select popup; 1.67 is its shown height.
        Assert.Equal(1.67f, Find("RocketSelectPopUpObj").transform.position.y);
        Run("click IconShop", "wait 0.3");
        Assert.Equal("Shop", Engine.SceneName);
        Run("click UI_PaymentOk");
        // Payment OK raises the result popup to -23, and closing the shop goes to Main, not Home.
        Assert.Equal(-23, Find("ResultPopup").transform.position.y);
        Run("send UI Btn_Shop_PopUp_Close");
        Assert.Equal("Main", Engine.SceneName);
        Engine.LoadScene("Result");
        Run("click UI_close_on", "wait 0.3");
        Assert.Equal("Home", Engine.SceneName);
        // Closing the result asks Home to reopen the rocket select.
        Assert.Equal(1, Int("ShowRocketSelect"));
    }

    [Fact]
    public void Image_buttons_tint_while_pressed_and_links_open()
    {
        Engine.LoadScene("Home");
        var facebook = Find("Facebook");
        // The mouse works in screen pixels, so the button's world position goes through the
        // camera.
        Engine.MousePosition = Camera.main.WorldToScreenPoint(facebook.transform.position);
        Engine.MouseDown = true;
        Engine.Frame();
        // Tinted to 0.6 while held, back to 1 on release.
        Assert.Equal(0.6f, facebook.GetComponent<SpriteRenderer>().color.r);
        Engine.MouseUp = true;
        Engine.Frame();
        Assert.Equal(1, facebook.GetComponent<SpriteRenderer>().color.r);
        Run("send UI Btn_Assessment", "send UI Btn_goPlayStore", "send UI BtnAppQuit");
        // The Facebook release and the two link buttons give three URLs; BtnAppQuit only quits, so
        // it is the last line.
        Assert.Equal(3, Engine.Lines.FindAll(l => l.StartsWith("open URL ")).Count);
        Assert.Contains("open URL https://www.facebook.com/ExampleGamePage/", Engine.Lines);
        Assert.Equal("quit", Engine.Lines[^1]);
    }

    [Fact]
    public void Sound_and_vibration_options_switch_and_are_saved()
    {
        PlayerPrefs.SetInt("Sound_Option", 1);
        Engine.LoadScene("Home");
        var music = Find("SoundOption").GetComponent<AudioSource>();
        Run("wait 0.1");
        Assert.True(music.isPlaying);
        Run("send SoundOption Btn_Option_Sound");
        // 1 means on and 2 off, for vibration as well.
        Assert.Equal(("Sound Off", 2, false), (Text("SoundOption"), Int("Sound_Option"), music.isPlaying));
        Run("send SoundOption Btn_Option_Sound");
        Assert.Equal(("Sound On", 1, true), (Text("SoundOption"), Int("Sound_Option"), music.isPlaying));
        Run("send SoundOption Btn_Option_Sound_toggle");
        Assert.Equal((2, false), (Int("Sound_Option"), music.isPlaying));
        Run("send SoundOption Btn_Option_Sound_toggle");
        Assert.Equal((1, true), (Int("Sound_Option"), music.isPlaying));
        Run("send VibrationOption Btn_Option_Vibration");
        Assert.Equal(("Vibration Off", 2), (Text("VibrationOption"), Int("Vibration_Option")));
        Run("send VibrationOption Btn_Option_Vibration");
        Assert.Equal(("Vibration On", 1), (Text("VibrationOption"), Int("Vibration_Option")));
    }

    [Fact]
    public void Saved_options_off_mute_the_music_and_rocket_and_stop_vibration()
    {
        PlayerPrefs.SetInt("Sound_Option", 2);
        PlayerPrefs.SetInt("Vibration_Option", 2);
        Engine.LoadScene("Home");
        Run("wait 0.1");
        // With sound off the music source is disabled, not only stopped.
        Assert.False(Find("SoundOption").GetComponent<AudioSource>().enabled);
        StartRun();
        Assert.True(Rocket.GetComponent<AudioSource>().mute);
        Run("send SoundEffect Sound_Play Sound_Shield_Close");
        Assert.False(Find("SoundEffect").GetComponent<AudioSource>().isPlaying);
        HitTrap();
        Assert.DoesNotContain("vibrate", Engine.Lines);
    }

    [Fact]
    public void Shield_sound_effects_play_by_name()
    {
        PlayerPrefs.SetInt("Sound_Option", 1);
        Engine.LoadScene("Main");
        var source = Find("SoundEffect").GetComponent<AudioSource>();
        Run("send SoundEffect Sound_Play Sound_Shield_Close");
        Assert.Equal(("ShieldClose", true), (source.clip.name, source.isPlaying));
        Run("send SoundEffect Sound_Play Unknown");
        Assert.Equal("ShieldOpen", source.clip.name);
    }

    [Fact]
    public void Picking_an_owned_rocket_saves_it_and_shows_the_gold()
    {
        OpenRocketSelect(1234);
        // With an empty owned list Rocket1 is owned; the earlier Rocket3 click must not be saved.
        Run("click " + List + "Rocket3", "click " + List + "Rocket1");
        Assert.Equal("Rocket1", PlayerPrefs.GetString("SelectRocketName"));
        Assert.Equal("1234", Number("/RocketSelectPopUpObj/TextNum"));
        // For an owned rocket the gold shows dimmed; a price shows in red.
        Assert.Equal(0.5f, Find("/RocketSelectPopUpObj/TextNum/Digit0").GetComponent<GUITexture>().color.r);
        Assert.NotNull(Find("RocketSelectBtnPlay"));
    }

    [Fact]
    public void Rocket_select_closes_by_button_and_back_key()
    {
        OpenRocketSelect(0);
        Run("wait 0.1");
        // The EventSystem is gone while the popup is open and comes back when it closes.
        Assert.Null(Find("EventSystem"));
        Run("click BtnClose");
        Assert.Equal(-12, Find("RocketSelectPopUpObj").transform.position.y);
        Assert.NotNull(Find("EventSystem"));
        // The back key closes the popup as well.
        Run("send UI Btn_Rocket_Select_PopUp", "key Escape");
        Assert.Equal(-12, Find("RocketSelectPopUpObj").transform.position.y);
    }

    [Fact]
    public void Play_from_the_rocket_select_reaches_main()
    {
        OpenRocketSelect(0);
        Run("click RocketSelectBtnPlay");
        Assert.Equal("Loading", Engine.SceneName);
        Run("wait 1.1");
        Assert.Equal("Main", Engine.SceneName);
    }

    [Fact]
    public void Buying_a_new_rocket_takes_the_gold_once_and_it_stays_owned()
    {
        OpenRocketSelect(1500);
        Run("click " + List + "Rocket2");
        // Rocket2 costs 1000, so buying it from 1500 leaves 500.
        Assert.Equal("1000", Number("/RocketSelectPopUpObj/TextNum"));
        Assert.Equal(Color.red, Find("/RocketSelectPopUpObj/TextNum/Digit0").GetComponent<GUITexture>().color);
        Run("click BtnBuy", "wait 0.3");
        // Owned rockets are saved between bars.
        Assert.Equal((500, "Rocket2", "|Rocket2|"), (Int("TotalGold"), PlayerPrefs.GetString("SelectRocketName"), PlayerPrefs.GetString("UserRocketsList")));
        Assert.Null(Find("BtnBuy"));
        Assert.NotNull(Find("RocketSelectBtnPlay"));
        OpenRocketSelect(500);
        Run("wait 0.1", "click " + List + "Rocket2");
        // Reopened, the bought rocket is tagged owned and shows the gold, not a price.
        Assert.Equal("OwnRocket", Find(List + "Rocket2").tag);
        Assert.Equal((500, "500"), (Int("TotalGold"), Number("/RocketSelectPopUpObj/TextNum")));
    }

    [Fact]
    public void Too_little_gold_shows_the_no_gold_button_and_takes_nothing()
    {
        OpenRocketSelect(500);
        Run("click " + List + "Rocket3");
        Assert.NotNull(Find("BtnNoGold"));
        Assert.Null(Find("BtnBuy"));
        // Nothing is bought, so the owned list stays empty.
        Assert.Equal((500, ""), (Int("TotalGold"), PlayerPrefs.GetString("UserRocketsList")));
    }

    [Fact]
    public void Ranking_popup_shows_centred_and_hides()
    {
        Engine.LoadScene("Home");
        Run("send RankPopup Btn_Rank_Show");
        // Shown centred at (265, 470); hidden at (249, 2500).
        Assert.Equal(new Vector3(265, 470, 0), Find("RankObj").transform.position);
        Assert.Equal(new Vector3(265, 470, 0), Find("NoTouchObj").transform.position);
        Run("send RankPopup Btn_Rank_Hide");
        Assert.Equal(new Vector3(249, 2500, 0), Find("RankObj").transform.position);
    }
}
