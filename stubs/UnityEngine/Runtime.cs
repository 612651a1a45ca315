// Stand-in for the engine's runtime services (Time, Screen, Input, PlayerPrefs, Application,
// Handheld, Debug) and its audio, animation and rendering components. What the scripts ask is
// kept where the host and tests can read it, and device actions print a line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 530, height = 940, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { Escape, UpArrow, LeftArrow, RightArrow }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // The host sets keys, mouse buttons and mouse position for a frame.
    public static class Input
    {
        public static Vector3 mousePosition => Engine.MousePosition;
        public static int touchCount => Engine.Touches.Length;
        public static Touch GetTouch(int index) => Engine.Touches[index];
        public static bool GetKeyDown(KeyCode key) => Engine.Keys.Contains(key);
        public static bool GetKeyDown(string name) =>
            GetKeyDown(name == "left" ? KeyCode.LeftArrow : name == "right" ? KeyCode.RightArrow : throw new ArgumentException("Input Key named: " + name + " is unknown"));
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.MouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && Engine.MouseUp;
    }

    // In memory, by type: an int read of a key saved as a string gives the default.
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue = 0) => Engine.Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Engine.Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Engine.Prefs[key] = value;
        public static void SetString(string key, string value) => Engine.Prefs[key] = value ?? "";
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static void Quit() => Engine.Print("quit");
        public static void OpenURL(string url) => Engine.Print("open URL " + url);
    }

    public static class Handheld
    {
        public static void Vibrate() => Engine.Print("vibrate");
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
    }

    // Art and sound are blank placeholders that carry a name.
    public class AudioClip : Object { }
    public class Texture : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop, mute, playOnAwake = true;
        internal bool awoken;
        bool playing;
        // A disabled source is not playing, and Play on it does nothing.
        public bool isPlaying => enabled && playing;
        public void Play() => playing |= enabled;
        public void Pause() => playing = false;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            Engine.Print($"animator {gameObject.name}: {name} = {value}");
        }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        Material _material;
        public Material material => _material ??= new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }
}
