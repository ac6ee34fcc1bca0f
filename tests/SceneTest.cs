using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene and PlayerPrefs are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and empty PlayerPrefs, and builds its scene through the
/// stand-in as the example does: objects named and tagged as the scripts look them up.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Scene.Clear();
        PlayerPrefs.DeleteAll();
    }

    protected static void Frames(float seconds, float deltaTime = 0.05f)
    {
        for (float t = 0f; t < seconds; t += deltaTime)
        {
            Scene.RunFrame(deltaTime);
        }
    }

    // The shop's timers, buttons and tuttivalo, with the activation time set `ago` before now.
    protected static void Shop(TimeSpan ago)
    {
        PlayerPrefs.SetString("aktivointiaika", (DateTime.Now - ago).ToString("o"));
        new GameObject("PicStorage") { tag = "PicStorage" }.AddComponent<FreeToPlay>();
        new GameObject("tuttivalo");
        foreach (string button in new[] { "F1", "F2", "F12", "F13", "F3" })
        {
            new GameObject(button).AddComponent<Button>();
            new GameObject(button + "lisanappi").AddComponent<Button>();
        }
        for (int i = 1; i <= 5; i++)
        {
            Text text = new GameObject("Pack" + i + "Timer").AddComponent<Text>();
            text.gameObject.AddComponent<ProductTimer>().muutapunaseks = text;
        }
    }

    protected static Text Label(string name)
    {
        Text text = new GameObject(name).AddComponent<Text>();
        text.resizeTextForBestFit = true;
        text.gameObject.AddComponent<PropsNamer>();
        return text;
    }

    protected static GameObject Projectile(string tag)
    {
        GameObject projectile = new GameObject("Projectile") { tag = tag };
        projectile.AddComponent<Projectile>().sprite = projectile.AddComponent<SpriteRenderer>();
        projectile.AddComponent<Rigidbody2D>();
        projectile.AddComponent<PolygonCollider2D>();
        projectile.AddComponent<Animator>();
        projectile.AddComponent<AudioSource>();
        return projectile;
    }
}
