// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts call, with Unity's names,
// run by a simulated player loop (Engine) at 1/60 s a frame. Nothing is drawn and nothing is heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

// The host's side of the stand-in, not Unity's: the build list, the frames, and whether the application quit.
public static class Engine
{
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static int loading;
    static Action[] scenes;

    public static bool quit { get; internal set; }

    // A new run: the world is emptied and scene 0 of the build list is made.
    public static void Start(Action[] buildList)
    {
        Unload(objects.ToList());
        scenes = buildList;
        Time.frameCount = 0;
        loading = -1;
        quit = false;
        scenes[0]();
    }

    // A scene asked for in a frame is loaded at its end; one asked for by the host between frames, before the next.
    public static void Frame()
    {
        Load();
        var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        var fresh = behaviours.Where(b => !b.started).ToList();
        fresh.ForEach(b => b.started = true);
        fresh.ForEach(b => b.Send("OnEnable"));
        fresh.ForEach(b => b.Send("Start"));
        behaviours.ForEach(b => b.Send("Update"));
        behaviours.ForEach(b => b.Resume());
        Time.frameCount++;
        Load();
    }

    static void Load()
    {
        if (loading >= 0)
        {
            Unload(objects.Where(o => !o.kept).ToList());
            scenes[loading]();
            loading = -1;
        }
    }

    static void Unload(List<GameObject> gone)
    {
        foreach (var behaviour in gone.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.started))
        {
            behaviour.Send("OnDisable");
        }
        objects.RemoveAll(gone.Contains);
    }
}

public class Object
{
    public string name;

    /// <summary>
    /// Unity's FindObjectOfType skips objects that are not active; this stub returns the first
    /// matching component in the world whatever activeSelf is.
    /// </summary>
    public static Object FindObjectOfType(Type type)
    {
        return Engine.objects.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public static T FindObjectOfType<T>() where T : Object
    {
        return (T)FindObjectOfType(typeof(T));
    }

    /// <summary>
    /// Unity also accepts a component here and keeps its GameObject; this stub only accepts a
    /// GameObject, and the cast throws for anything else.
    /// </summary>
    public static void DontDestroyOnLoad(Object target)
    {
        ((GameObject)target).kept = true;
    }

    public override string ToString()
    {
        return name;
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal bool kept;

    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
        AddComponent<RectTransform>();
    }

    /// <summary>
    /// Only the flag changes; Unity would also call OnDisable or OnEnable and stop or resume Update
    /// and coroutines on the object.
    /// </summary>
    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public T GetComponent<T>()
    {
        return gameObject.components.OfType<T>().FirstOrDefault();
    }
}

public class MonoBehaviour : Component
{
    internal bool started;
    readonly Dictionary<IEnumerator, int> coroutines = new Dictionary<IEnumerator, int>();

    /// <summary>
    /// Unity returns a Coroutine handle; this stub returns nothing, though it likewise runs the
    /// routine to its first yield at once.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        Step(routine);
    }

    internal void Send(string message)
    {
        // Unity calls OnEnable as soon as an object is made; here OnEnable and Start are both sent
        // in the next Engine.Frame, just before the first Update.
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    internal void Resume()
    {
        foreach (var routine in coroutines.Keys.ToList())
        {
            if (coroutines[routine] < Time.frameCount && !(routine.Current is WaitForSeconds wait && Time.frameCount < wait.frame))
            {
                Step(routine);
            }
        }
    }

    void Step(IEnumerator routine)
    {
        coroutines[routine] = Time.frameCount;
        if (!routine.MoveNext())
        {
            coroutines.Remove(routine);
        }
    }
}

public class RectTransform : Component
{
    public Vector2 sizeDelta, anchoredPosition;
    public Vector3 localScale = new Vector3(1, 1, 1);
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    public AudioClip clip;
    public float volume = 1;

    public bool isPlaying { get; private set; }

    public void Play()
    {
        isPlaying = true;
    }
}

public class WaitForSeconds
{
    internal readonly float frame;

    public WaitForSeconds(float seconds)
    {
        // Unity measures scaled seconds; this stub counts frames at 60 a second, so 0.5 s made at
        // frame 10 ends at frame 40.
        frame = Time.frameCount + seconds * 60;
    }
}

public class WaitForSecondsRealtime : WaitForSeconds
{
    public WaitForSecondsRealtime(float time) : base(time)
    {
    }
}

public class RangeAttribute : Attribute
{
    /// <summary>
    /// The arguments are dropped; Unity's attribute keeps them as min and max.
    /// </summary>
    public RangeAttribute(float min, float max)
    {
    }
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z = 0)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public static Color operator -(Color x, Color y) => new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
}

public struct Rect
{
    public float width, height;
}

public static class Screen
{
    public static int width, height;
}

public static class Time
{
    public static int frameCount { get; internal set; }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}

public static class Application
{
    /// <summary>
    /// Unity ends the application; this stub only sets Engine.quit, which the host's input loop
    /// checks.
    /// </summary>
    public static void Quit()
    {
        Engine.quit = true;
    }
}

// Kept in a plain file in the working folder, written on each Set, so that they last between runs.
public static class PlayerPrefs
{
    const string path = "PlayerPrefs.txt";

    public static int GetInt(string key)
    {
        return (int)GetFloat(key);
    }

    public static float GetFloat(string key)
    {
        return Read().GetValueOrDefault(key);
    }

    public static void SetInt(string key, int value)
    {
        SetFloat(key, value);
    }

    public static void SetFloat(string key, float value)
    {
        var prefs = Read();
        prefs[key] = value;
        File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static void DeleteAll()
    {
        File.Delete(path);
    }

    static Dictionary<string, float> Read()
    {
        return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1])) : new Dictionary<string, float>();
    }
}
