/*
 * Wraps the engine's Program for the tests. Load first resets the time scale and audio pause that
 * an earlier test may have left changed, then has Program build the scene with the given build
 * index. Do runs each semicolon-separated command through Program.Run in order. The property
 * shortcuts look objects up by name on every read, so they follow a reloaded scene.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Loads a scene as the example builds it and drives it with the example's commands.
/// </summary>
static class Game
{
    public const string ToCheckpoint3 = "hold RightArrow 50;hold W 15;hold W+Space 40;hold W 20";

    public static int Scene => SceneManager.GetActiveScene().buildIndex;
    public static Player_Controller PC => Get<Player_Controller>("Player");
    public static Vector3 Position => PC.transform.position;
    public static Rigidbody Body => Get<Rigidbody>("Player");
    public static HUDManager Hud => Get<HUDManager>("URO");

    public static void Load(int scene)
    {
        Time.timeScale = 1;
        AudioListener.pause = false;
        Program.Load(scene);
    }

    public static void Do(string commands)
    {
        foreach (var command in commands.Split(';'))
        {
            Program.Run(command);
        }
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static int Count(string name) => UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name);

    public static bool Playing(string name) => Get<AudioSource>(name).isPlaying;

    /// <summary>
    /// Runs frames until the condition holds and returns how many it took.
    /// </summary>
    public static int Until(Func<bool> condition, string step = "wait 1", int max = 600)
    {
        // The condition is checked before each step, so one already true returns 0 without
        // stepping; with the default max of 600, it fails after 600 steps.
        for (int i = 0; i < max; i++)
        {
            if (condition())
            {
                return i;
            }
            Program.Run(step);
        }
        Assert.Fail("the condition was not reached");
        return max;
    }

    public static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.02f) =>
        Assert.True((expected - actual).magnitude < tolerance, $"expected {expected}, got {actual}");

    /// <summary>
    /// Rotates world forward about the vertical axis: yaw 0 gives (0, 0, 1), yaw 90 gives (1, 0,
    /// 0).
    /// </summary>
    public static Vector3 Direction(float yaw) => Quaternion.Euler(0, yaw, 0) * Vector3.forward;
}
