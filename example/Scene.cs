using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects that the game's scenes hold and wires their fields as the scenes do: the
/// part of Unity's scene files. The tests build their scenes with it too.
/// </summary>
public static class Scene
{
    /// <summary>
    /// The tag of what each enemy field shoots or drops.
    /// </summary>
    static readonly Dictionary<string, string> Tags = new Dictionary<string, string>
    {
        ["coins"] = "GoldCoin", ["kunai"] = "KunaiGet", ["heart"] = "Heart", ["Kunai"] = "DarkKunai",
        ["arrowL"] = "Arrow1", ["Arrow"] = "Arrow2", ["LArrow"] = "Arrow2", ["SndArrow"] = "SndArrow2", ["SndLArrow"] = "SndArrow2",
    };

    public const float Frame = 0.02f;

    /// <summary>
    /// Runs the loaded objects' frames for that long.
    /// </summary>
    public static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds / Frame); frame++)
        {
            Engine.Step(Frame);
        }
    }

    /// <summary>
    /// A blank object with a collider and a tag, as the blank art stands in for a prefab.
    /// </summary>
    public static GameObject Thing(string tag, float x = 0)
    {
        GameObject thing = new GameObject(tag) { tag = tag };
        thing.AddComponent<Collider2D>();
        thing.transform.position = new Vector3(x, 0, 0);
        return thing;
    }

    /// <summary>
    /// What the physics reports when target enters a trigger of that tag.
    /// </summary>
    public static void Trigger(GameObject target, string tag)
    {
        target.SendMessage("OnTriggerEnter2D", Thing(tag).GetComponent<Collider2D>());
    }

    /// <summary>
    /// What the physics reports when target touches other.
    /// </summary>
    public static void Touch(GameObject target, GameObject other)
    {
        target.SendMessage("OnCollisionEnter2D", new Collision2D(other));
    }

    public static T Ui<T>() where T : Component, new()
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    /// <summary>
    /// A HUD counter: the script T on a Text.
    /// </summary>
    public static Text Hud<T>() where T : MonoBehaviour, new()
    {
        Text text = Ui<Text>();
        text.gameObject.AddComponent<T>();
        return text;
    }

    public static PlayerCTRL Player()
    {
        GameObject ninja = new GameObject("Ninja") { tag = "Player" };
        ninja.AddComponent<Rigidbody2D>();
        ninja.AddComponent<Animator>();
        ninja.AddComponent<Renderer>();
        ninja.AddComponent<AudioSource>();
        PlayerCTRL player = ninja.AddComponent<PlayerCTRL>();
        player.HPInd = Ui<Slider>();
        player.fireR = Thing("Kunai");
        player.fireL = Thing("Kunai");
        player.fireSpawn = ninja.transform;
        player.jumpTime = 0.2f;
        foreach (FieldInfo field in typeof(PlayerCTRL).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(player, new AudioClip { name = field.Name });
            }
        }
        return player;
    }

    public static Panel Panels()
    {
        Panel panel = new GameObject("Canvas").AddComponent<Panel>();
        panel.pause = new GameObject("Pause");
        panel.lose = new GameObject("Lose");
        panel.win = new GameObject("Win");
        return panel;
    }

    /// <summary>
    /// The settings: Music and Sfx with their On and Off objects.
    /// </summary>
    public static (Music, Sfx) Settings()
    {
        Music music = new GameObject("Music").AddComponent<Music>();
        music.On = new GameObject("On");
        music.Off = new GameObject("Off");
        Sfx sfx = new GameObject("Sfx").AddComponent<Sfx>();
        sfx.SfxOn = new GameObject("On");
        sfx.SfxOff = new GameObject("Off");
        return (music, sfx);
    }

    /// <summary>
    /// An enemy with its script T at x: its body and spawn points are itself, its health bar a
    /// Slider, and what it shoots or drops blank things of their tags.
    /// </summary>
    public static T Enemy<T>(string tag, float x) where T : MonoBehaviour, new()
    {
        GameObject body = Thing(tag, x);
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Animator>();
        T enemy = body.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(Slider))
            {
                field.SetValue(enemy, Ui<Slider>());
            }
            else if (field.FieldType == typeof(Transform))
            {
                field.SetValue(enemy, body.transform);
            }
            else if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(enemy, Tags.TryGetValue(field.Name, out string thing) ? Thing(thing) : body);
            }
        }
        return enemy;
    }
}
