// A plain stand-in for the parts of the Unity engine that the game's scripts call, with the frame loop the host runs; it is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object o) => o is not null && !o.destroyed && (o is not Component c || c.gameObject);

    /// <summary>
    /// Destroys at once, removing the object and its children from every list, whereas Unity delays
    /// destruction until after the current update loop.
    /// </summary>
    public static void Destroy(Object o)
    {
        o.destroyed = true;
        if (o is Component c)
        {
            c.gameObject.components.Remove(c);
            return;
        }
        var g = (GameObject)o;
        Engine.objects.Remove(g);
        g.transform.parent?.children.Remove(g.transform);
        foreach (var child in g.transform.children.ToList()) Destroy(child.gameObject);
    }

    public static void DestroyImmediate(Object o) => Destroy(o);
    public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
    /// <summary>
    /// Makes an empty, active object that copies only the name and tag. Unity copies components,
    /// children, position and active state.
    /// </summary>
    public static GameObject Instantiate(GameObject original) => new GameObject(original.name + "(Clone)") { tag = original.tag };
    public static T FindObjectOfType<T>() where T : Object => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public Transform transform;
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    internal bool kept;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        // Awake runs here even when the object is inactive, whereas Unity waits until the object
        // becomes active.
        Engine.Call(c, "Awake");
        return c;
    }

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() => InChildren<T>(transform);

    static T InChildren<T>(Transform t)
    {
        var found = t.gameObject.GetComponent<T>();
        return found != null || !t.gameObject.activeSelf ? found : t.children.Select(InChildren<T>).FirstOrDefault(c => c != null);
    }
}

public class Transform : Component
{
    /// <summary>
    /// Each object keeps its own position. In Unity, position is in world space and children move
    /// with their parent.
    /// </summary>
    public Vector3 position;
    public Transform parent { get; private set; }
    internal List<Transform> children = new();
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

    public void SetParent(Transform p)
    {
        parent?.children.Remove(this);
        parent = p;
        p?.children.Add(this);
    }
}

public class MonoBehaviour : Component
{
    public bool enabled = true;
    internal bool started;

    /// <summary>
    /// Coroutines here stop only when their owner is destroyed, not when its object is deactivated
    /// as in Unity.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
    public void Invoke(string method, float seconds) => StartCoroutine(Later(method, seconds));

    IEnumerator Later(string method, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Engine.Call(this, method);
    }
}

// The frame loop: a fixed step, scaled by Time.timeScale; a scene load first, then Start, Update, LateUpdate, then timers and coroutines.
public static class Engine
{
    public const float Step = 0.02f;
    public static List<GameObject> objects = new();
    static List<(MonoBehaviour owner, IEnumerator routine, double wake)> routines = new();
    static double time;
    internal static KeyCode? key;

    public static void Press(KeyCode k) => key = k;

    public static void Frame()
    {
        SceneManagement.SceneManager.Apply();
        Time.deltaTime = Step * Time.timeScale;
        time += Time.deltaTime;
        foreach (var method in new[] { "Update", "LateUpdate" })
        {
            var live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var c in live.Where(c => c && c.enabled && c.gameObject.activeInHierarchy))
            {
                if (!c.started)
                {
                    c.started = true;
                    Call(c, "Start");
                }
                Call(c, method);
            }
        }
        foreach (var r in routines.ToList().Where(r => r.wake <= time + 1e-4))
        {
            routines.Remove(r);
            if (r.owner is null || r.owner) Run(r.owner, r.routine);
        }
        key = null;
    }

    public static void Frames(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Step); i++) Frame();
    }

    internal static void Run(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext()) routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    internal static void Call(object target, string method) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(target, null);
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    /// <summary>
    /// Prints floats in plain C# form, such as (3, 0, 0), whereas Unity's Vector3 prints fixed
    /// decimals.
    /// </summary>
    public override string ToString() => $"({x}, {y}, {z})";
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class PlayerPrefs
{
    /// <summary>
    /// Values live only in memory and are lost when the process ends. Unity's PlayerPrefs are saved
    /// to disk.
    /// </summary>
    public static Dictionary<string, object> values = new();
    public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
    public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;
    public static void SetInt(string key, int value) => values[key] = value;
    public static void SetFloat(string key, float value) => values[key] = value;
    public static void DeleteAll() => values.Clear();
}

public static class Application
{
    public static event Action quitting;
    public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

    public static void Quit()
    {
        Console.WriteLine("Quit");
        quitting?.Invoke();
    }
}

public static class Time
{
    public static float timeScale = 1, deltaTime;
}

public static class Screen
{
    public static void SetResolution(int width, int height, bool fullscreen) => Console.WriteLine($"Resolution {width}x{height} {(fullscreen ? "fullscreen" : "windowed")}");
}

public enum KeyCode { Escape }

public static class Input
{
    public static bool GetKeyDown(KeyCode k) => Engine.key == k;
}

public class WaitForSeconds
{
    public float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Sprite : Object { }
public class Gradient { }
public class Rigidbody : Component { }
public class AudioClip : Object { }

public class CanvasGroup : Component
{
    public float alpha = 1;
}

public class AudioSource : Component
{
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine($"Sound {clip.name} at {position}");
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}

public class SerializeField : Attribute { }

public class RequireComponent : Attribute
{
    public RequireComponent(Type type) { }
}
