// Stand-in for the Unity engine: what src/, the start and the tests call; Engine.Frame runs a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator *(Vector2 a, float f) => new(a.x * f, a.y * f);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => this * (1 / magnitude);
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

// Only the turn about z, in radians.
public struct Quaternion
{
    internal float z;
    public static Quaternion identity => default;
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var g = new GameObject(original.name) { tag = original.tag };
        g.transform.position = position;
        g.transform.rotation = rotation;
        foreach (var c in original.components)
        {
            // Components are copied shallowly, and unlike Unity, which runs Awake inside
            // Instantiate, the copy's Awake and Start wait for the next Engine.Frame.
            var copy = (Component)c.MemberwiseClone();
            copy.gameObject = g;
            g.components.Add(copy);
        }
        return g;
    }
    public static void Destroy(GameObject obj, float t = 0) => obj.destroyAt = MathF.Min(obj.destroyAt, Time.time + t);
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new();
    internal float destroyAt = float.MaxValue;
    public bool activeSelf { get; private set; } = true;
    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }
    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public bool CompareTag(string t) => tag == t;
    public static GameObject FindGameObjectWithTag(string t) => Engine.objects.Find(o => o.activeSelf && o.tag == t);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string t) => gameObject.CompareTag(t);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 up
    {
        get => new(-MathF.Sin(rotation.z), MathF.Cos(rotation.z), 0);
        set => rotation.z = MathF.Atan2(-value.x, value.y);
    }
}

public class MonoBehaviour : Component
{
    internal bool started;
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            Engine.routines.Add((this, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public Vector2 position { get => transform.position; set => transform.position = value; }
    public void MovePosition(Vector2 p) => position = p;
}

public class Collider2D : Component
{
    public float radius = 0.5f;
}

public enum AnimatorUpdateMode { Normal, UnscaledTime }

public class Animator : Component
{
    Dictionary<string, bool> bools = new();
    public AnimatorUpdateMode updateMode;
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

// The camera made last is the main one.
public class Camera : Component
{
    public static Camera main;
    public Camera() => main = this;
    /// <summary>
    /// Unlike Unity's camera projection, this only adds the camera position, so with the camera at
    /// the origin a screen point is used as the world point.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + p;
}

public static class Input
{
    public static Vector3 mousePosition;
    public static Dictionary<string, float> axes = new();
    public static HashSet<string> held = new();
    internal static HashSet<string> heldBefore = new();
    public static float GetAxisRaw(string name) => axes.GetValueOrDefault(name);
    public static bool GetButton(string name) => held.Contains(name);
    public static bool GetButtonDown(string name) => held.Contains(name) && !heldBefore.Contains(name);
    public static bool GetButtonUp(string name) => !held.Contains(name) && heldBefore.Contains(name);
}

public static class Time
{
    public static float timeScale = 1, fixedDeltaTime = 0.02f;
    internal static float time;
    /// <summary>
    /// Fixed here, unlike Unity, where deltaTime is the measured frame time times timeScale.
    /// </summary>
    public static float deltaTime => fixedDeltaTime * timeScale;
}

public static class Random
{
    static System.Random random = new();
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Engine
{
    public static List<GameObject> objects = new();
    internal static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();

    static IEnumerable<Component> Live => objects.Where(o => o.activeSelf).SelectMany(o => o.components);

    static void Send(IEnumerable<Component> to, string message, params object[] args)
    {
        foreach (var c in to.ToList())
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args);
    }

    public static void Frame()
    {
        if (SceneManager.next != null)
        {
            objects.Clear();
            routines.Clear();
            SceneManager.build(SceneManager.activeScene = SceneManager.next);
            SceneManager.next = null;
        }
        var yeni = Live.OfType<MonoBehaviour>().Where(m => !m.started).ToList();
        yeni.ForEach(m => m.started = true);
        Send(yeni, "Awake");
        Send(yeni, "Start");
        if (Time.timeScale > 0)
        {
            Send(Live, "FixedUpdate");
            foreach (var body in Live.OfType<Rigidbody2D>().ToList())
                body.position += body.velocity * Time.fixedDeltaTime;
            var k = Live.OfType<Collider2D>().ToList();
            foreach (var a in k)
                foreach (var b in k)
                    if (a != b && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                        Send(a.gameObject.components, "OnTriggerEnter2D", b);
        }
        Send(Live, "Update");
        Input.heldBefore = new(Input.held);
        Time.time += Time.deltaTime;
        foreach (var r in routines.Where(r => Time.time >= r.at).ToList())
        {
            routines.Remove(r);
            r.owner.StartCoroutine(r.routine);
        }
        objects.RemoveAll(o => Time.time >= o.destroyAt);
        routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
    }
}
