// The start: the host's part of the engine. It registers the scene builders (Scenes), loads Intro,
// then runs frames and takes the player's input as typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene("Intro");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = string.Join(" ", words.Skip(1));
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) throw new ArgumentException("wait takes seconds, such as wait 1.5");
                for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame();
                break;
            case "key":
                if (!Enum.TryParse<KeyCode>(arg, out var key)) throw new ArgumentException("key takes Escape, UpArrow, LeftArrow or RightArrow");
                Engine.Keys.Add(key);
                Engine.Frame();
                break;
            case "tap":
                if (arg != "left" && arg != "right") throw new ArgumentException("tap takes left or right");
                Press(new Vector3(Screen.width * (arg == "left" ? 0.25f : 0.75f), Screen.height / 2f, 0));
                break;
            case "click":
                var target = GameObject.Find(arg) ?? throw new ArgumentException("no active object named " + arg);
                var cam = Camera.main ?? throw new InvalidOperationException("the scene has no main camera");
                Press(cam.WorldToScreenPoint(target.transform.position));
                break;
            case "send":
                if (words.Length < 3) throw new ArgumentException("send takes NAME METHOD [ARG]");
                // The paid shield's check stays in force: no command grants it.
                if (words[2] == "ShieldOpen") throw new InvalidOperationException("ShieldOpen follows a paid purchase, and there is none here");
                var receiver = GameObject.Find(words[1]) ?? throw new ArgumentException("no active object named " + words[1]);
                receiver.SendMessage(words[2], words.Length > 3 ? Value(words[3]) : null);
                Engine.Frame();
                break;
            case "show": Show(); break;
            case "prefs":
                foreach (var p in Engine.Prefs.OrderBy(p => p.Key)) Console.WriteLine(p.Key + " = " + p.Value);
                break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    // The mouse pressed for a frame, then released for a frame, at a screen point.
    static void Press(Vector3 screenPoint)
    {
        Engine.MousePosition = screenPoint;
        Engine.MouseDown = true;
        Engine.Frame();
        Engine.MouseUp = true;
        Engine.Frame();
    }

    // What a UI button's OnClick passes: an int, a float written with a point, or a string.
    static object Value(string text)
    {
        if (int.TryParse(text, out var i)) return i;
        if (text.Contains('.') && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) return f;
        return text;
    }

    // The screen as text: each active object with its position and what it shows.
    static void Show()
    {
        Console.WriteLine("scene " + Engine.SceneName);
        foreach (var go in Engine.Objects())
        {
            string shows = "";
            if (go.GetComponent<Text>() is Text t) shows += $" text \"{t.text}\"";
            if (go.GetComponent<GUITexture>() is GUITexture g) shows += $" texture {g.texture?.name ?? "-"} {g.color}";
            if (go.GetComponent<SpriteRenderer>() is SpriteRenderer s) shows += $" sprite {s.sprite?.name ?? "-"} {s.color}";
            if (go.GetComponent<AudioSource>() is AudioSource a)
                shows += $" audio {a.clip?.name ?? "-"} {(a.isPlaying ? "playing" : "stopped")}{(a.mute ? " muted" : "")}{(a.enabled ? "" : " disabled")}";
            Console.WriteLine(Engine.PathOf(go) + " " + go.transform.position + shows);
        }
    }
}
