// A plain stand-in for the Unity engine, with just the members that the game calls: nothing is drawn,
// what would appear is printed, and MonoBehaviour.RunFrame runs one frame of the engine's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y);
}

/// <summary>
/// No z here, unlike Unity's Vector3.
/// </summary>
public struct Vector3(float x, float y)
{
    public float x = x, y = y;
}

public struct Quaternion
{
    public static Quaternion identity;
}

public static class Mathf
{
    public const float PI = MathF.PI;
    public static float Cos(float f) => MathF.Cos(f);
    public static float Sin(float f) => MathF.Sin(f);
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Debug
{
    /// <summary>
    /// A settable field here; in Unity it is read-only.
    /// </summary>
    public static bool isDebugBuild;
}

public static class Screen
{
    public static int width = 1080, height = 1920;
}

public class HideInInspector : Attribute { }

public class WaitForSeconds(float seconds)
{
    internal readonly float seconds = seconds;
}

public static class PlayerPrefs
{
    public static int GetInt(string key) => File.Exists(key) ? int.Parse(File.ReadAllText(key)) : 0;
    public static void SetInt(string key, int value) => File.WriteAllText(key, value.ToString());
}

public class GameObject(string name)
{
    public readonly string name = name;
    public readonly Transform transform = new();
    public bool activeSelf { get; private set; } = true;
    readonly List<Component> components = [];

    public void SetActive(bool value)
    {
        if (value && !activeSelf) Console.WriteLine(name + " shown");
        activeSelf = value;
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        MonoBehaviour.Call(component, "Awake");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component
{
    public GameObject gameObject;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform
{
    public Vector3 position;
}

// An orthographic camera of size 5 at the origin.
public class Camera : Component
{
    public static Camera main;
    public Vector3 ScreenToWorldPoint(Vector3 p) => new((2 * p.x - Screen.width) * 5 / Screen.height, (2 * p.y - Screen.height) * 5 / Screen.height);
}

public class MonoBehaviour : Component
{
    static List<MonoBehaviour> unstarted = [];
    static List<(IEnumerator routine, float at)> waiting = [];
    static float time;

    public MonoBehaviour() => unstarted.Add(this);

    /// <summary>
    /// Runs only Start and due coroutines; unlike Unity, no Update is ever called.
    /// </summary>
    public static void RunFrame(float seconds)
    {
        time += seconds;
        var (starting, due) = (unstarted, waiting);
        (unstarted, waiting) = ([], []);
        foreach (var behaviour in starting) Call(behaviour, "Start");
        foreach (var (routine, at) in due)
            if (at <= time) StartCoroutine(routine); else waiting.Add((routine, at));
    }

    /// <summary>
    /// Only non-public methods are found; Unity would also call a public Awake or Start.
    /// </summary>
    internal static void Call(object target, string method) => target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(target, null);

    public static void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext()) waiting.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    /// <summary>
    /// Unlike Unity, no clone is returned: a new empty object takes the name and position.
    /// </summary>
    public static void Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        new GameObject(original.name).transform.position = position;
        Console.WriteLine($"{original.name} at ({position.x:0.00}, {position.y:0.00})");
    }
}
