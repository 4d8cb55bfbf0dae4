using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the start's scene as a player does: keys, clicks on shown buttons, and game time.
/// </summary>
public static class Play
{
    public static void Wait (float in_seconds)
    {
        for (int i = 0; i < Math.Round (in_seconds / Time.deltaTime); ++i)
            Engine.Frame ();
    }

    /// <summary>
    /// Like the start, runs the frame that takes the key and the one that shows its effect.
    /// </summary>
    public static void Press (KeyCode in_key)
    {
        Engine.Press (in_key);
        Engine.Frame ();
        Engine.Frame ();
    }

    public static void Click (string in_text)
    {
        Assert.Contains ("button: [" + in_text + "]", Engine.Drawn);
        Engine.ClickButton (in_text);
        Engine.Frame ();
        Engine.Frame ();
    }

    /// <summary>
    /// Loads the scene, waits out the splash and starts a game; without spawning, the test places
    /// the enemies itself.
    /// </summary>
    public static void NewGame (bool in_spawning = true)
    {
        Scene.Load ();
        Wait (6.5f);
        Click ("New Game");
        GameState.EnemySpawner.gameObject.SetActive (in_spawning);
    }

    /// <summary>
    /// A copy of the spawner's enemy prefab: 0 pedestrian, 1 police, 2 kamikaze.
    /// </summary>
    public static GameObject Place (int in_type, float in_x, float in_y) =>
        (GameObject)UnityEngine.Object.Instantiate (GameState.EnemySpawner.EnemyPrefabs[in_type], new Vector3 (in_x, in_y), Quaternion.identity);

    public static string Sprite (GameObject in_obj) => in_obj.GetComponent<SpriteRenderer> ().sprite.name;

    public static bool IsKilled (GameObject in_enemy) => !in_enemy.GetComponent<BoxCollider2D> ().enabled;
}
