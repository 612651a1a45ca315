using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine with the start's scenes, driven by the start's commands.
public abstract class GameTest
{
    /// <summary>
    /// Engine state is reached through static calls and shared by all tests, so it is reset for
    /// every test, and test parallelization is turned off.
    /// </summary>
    protected GameTest()
    {
        Engine.Reset();
        Scenes.Register();
        // Tests start signed in; the login popup tests refuse sign-in themselves.
        GooglePlayGames.PlayGamesPlatform.Instance.RefuseSignIn = false;
        // A fixed seed makes random picks repeat from run to run.
        UnityEngine.Random.InitState(7);
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Program.Run(command);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static int Int(string key) => PlayerPrefs.GetInt(key);

    protected static string Text(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;

    // A number display read off its digit slots, first digit first.
    protected static string Number(string path) => string.Concat(Engine.Objects()
        .Where(g => Engine.PathOf(g).StartsWith(path + "/Digit")).Select(g => g.GetComponent<GUITexture>().texture?.name));

    /// <summary>
    /// "u" gives "yyyy-MM-dd HH:mm:ssZ"; dropping the Z leaves the saved form, as in IntroTests.
    /// </summary>
    protected static string UtcIn(double seconds) => DateTime.UtcNow.AddSeconds(seconds).ToString("u").Replace("Z", "");

    protected static GameObject Rocket => Find("/Player_obj_rocket");

    // Main, past its countdown.
    protected static void StartRun()
    {
        Engine.LoadScene("Main");
        Run("wait 4.1");
    }

    protected static void Climb(int taps)
    {
        for (int i = 0; i < taps; i++) Run(i % 2 == 0 ? "tap left" : "tap right", "wait 0.2");
    }

    protected static void HitTrap()
    {
        var trap = Find("GameControl").GetComponent<GameControl>().Trap_Step1[0];
        UnityEngine.Object.Instantiate(trap, Rocket.transform.position, Quaternion.identity);
        Engine.Frame();
    }
}
