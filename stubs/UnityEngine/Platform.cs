// A stand-in for the Unity engine, which isn't rebuilt here: time, input, platform, files and sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public static class Time
{
    public static float deltaTime = 0.02f;
    public static float time;
}

/// <summary>
/// The example or a test sets the axes and the buttons held.
/// </summary>
public static class Input
{
    public static Dictionary<string, float> axes = new Dictionary<string, float>();
    public static HashSet<string> buttons = new HashSet<string>();
    internal static HashSet<string> heldLastFrame = new HashSet<string>();

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
    public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName) && !heldLastFrame.Contains(buttonName);
}

public enum RuntimePlatform
{
    WindowsPlayer,
    IPhonePlayer,
    Android
}

public static class Application
{
    public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
    public static string identifier = "";
    public static string dataPath = ".";
    public static string persistentDataPath = ".";
    public static int targetFrameRate;
}

public static class SystemInfo
{
    public static string graphicsDeviceVersion = "Null Device";
}

public static class Debug
{
    public static void LogError(object message) => Console.Error.WriteLine(message);

    /// <summary>
    /// There is no renderer.
    /// </summary>
    public static void DrawLine(Vector3 start, Vector3 end, Color color)
    {
    }
}

/// <summary>
/// Kept in a text file in Application.persistentDataPath.
/// </summary>
public static class PlayerPrefs
{
    private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

    private static Dictionary<string, int> Read() =>
        File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

    public static int GetInt(string key) => Read().GetValueOrDefault(key);
    public static bool HasKey(string key) => Read().ContainsKey(key);

    public static void SetInt(string key, int value)
    {
        Dictionary<string, int> prefs = Read();
        prefs[key] = value;
        File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
    }
}

public class TextAsset : Object
{
    public string text;
}

/// <summary>
/// Reads the files of Resources/ beside the program.
/// </summary>
public static class Resources
{
    public static Object[] LoadAll(string path, Type systemTypeInstance) =>
        Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", path)).Order(StringComparer.Ordinal)
            .Select(f => new TextAsset { name = Path.GetFileNameWithoutExtension(f), text = File.ReadAllText(f) }).ToArray();
}

public class AudioClip : Object { }

/// <summary>
/// Keeps the state only. Play starts the clip from its beginning.
/// </summary>
public class AudioSource : Behaviour
{
    public AudioClip clip;
    public float time;

    public bool isPlaying { get; private set; }

    public void Play()
    {
        isPlaying = true;
        time = 0f;
    }

    public void Stop() => isPlaying = false;
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class WaitForFixedUpdate { }

public class SerializeField : Attribute { }

public class HideInInspector : Attribute { }

public class Header(string header) : Attribute { }
