using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ShakeTests
{
    private static Shake LoadCamera ()
    {
        Shake shake = null;
        Engine.Load (() =>
        {
            GameObject camera = new GameObject ("Main Camera") { tag = "MainCamera" };
            camera.transform.position = new Vector3 (1f, 2f, -10f);
            camera.AddComponent<Camera> ();
            shake = camera.AddComponent<Shake> ();
        });
        Engine.Frame ();
        return shake;
    }

    [Fact]
    public void AShakeMovesTheCameraThenPutsItBackExactly ()
    {
        Shake shake = LoadCamera ();
        shake.MinorShake (0.3f);

        bool moved = false;
        for (int i = 0; i < 20; ++i)
        {
            Engine.Frame ();
            moved |= shake.transform.position.x != 1f || shake.transform.position.y != 2f;
        }
        Assert.True (moved);
        Assert.Equal (new Vector3 (1f, 2f, -10f), shake.transform.position);
    }

    [Fact]
    public void CallsEveryFrameWhilePausedExtendTheShakeWithoutDrift ()
    {
        Shake shake = LoadCamera ();
        GameState.IsPaused = true;

        for (int i = 0; i < 100; ++i)
        {
            shake.MinorShake (0.3f);
            Engine.Frame ();
        }
        Assert.NotEqual (new Vector3 (1f, 2f, -10f), shake.transform.position);

        for (int i = 0; i < 20; ++i)
            Engine.Frame ();
        Assert.Equal (new Vector3 (1f, 2f, -10f), shake.transform.position);
        GameState.IsPaused = false;
    }
}
