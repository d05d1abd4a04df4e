using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run of the game: no objects, no saves, no key held, and the scripts'
/// statics at their first values.
/// </summary>
public abstract class NewRun
{
    static readonly Dictionary<FieldInfo, object> FirstValues = typeof(PlayerCTRL).Assembly.GetTypes()
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .ToDictionary(field => field, field => field.GetValue(null));

    protected NewRun()
    {
        Engine.Unload();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        typeof(Time).GetProperty(nameof(Time.time)).SetValue(null, 0f);
        Probe.copies.Clear();
        foreach (KeyCode key in Enum.GetValues<KeyCode>())
        {
            Input.Hold(key, false);
        }
        foreach (KeyValuePair<FieldInfo, object> first in FirstValues)
        {
            first.Key.SetValue(null, first.Value);
        }
    }

    /// <summary>
    /// An enemy of that script built as Scene builds it, with a Probe on what it shoots and drops.
    /// </summary>
    protected static dynamic Enemy(Type script, string tag, float x)
    {
        MonoBehaviour enemy = (MonoBehaviour)typeof(Scene).GetMethod(nameof(Scene.Enemy)).MakeGenericMethod(script).Invoke(null, new object[] { tag, x });
        foreach (FieldInfo field in script.GetFields())
        {
            if (field.GetValue(enemy) is GameObject thing && thing != enemy.gameObject)
            {
                Probe.On(thing);
            }
        }
        return enemy;
    }
}

/// <summary>
/// Put on an object: counts its frames, and lists each copy of it as the copy starts.
/// </summary>
public class Probe : MonoBehaviour
{
    public static readonly List<GameObject> copies = new List<GameObject>();
    public int frames;
    GameObject original;

    public static Probe On(GameObject target)
    {
        Probe probe = target.AddComponent<Probe>();
        probe.original = target;
        return probe;
    }

    public static GameObject[] Copies(string tag)
    {
        return copies.Where(copy => copy.tag == tag).ToArray();
    }

    void Start()
    {
        if (gameObject != original)
        {
            copies.Add(gameObject);
        }
    }

    void Update()
    {
        frames++;
    }
}
