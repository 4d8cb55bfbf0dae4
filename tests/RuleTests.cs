/*
 * Checks branches that the job tests leave untouched: the timer's zero padding, Space as a way to
 * resume, bullets passing a boss that is still driving in, and the health cap on a pickup.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on that the job tests do not take.
/// </summary>
public class RuleTests
{
    [Fact]
    public void TheTimerPadsSecondsPastAMinute ()
    {
        Play.NewGame (false);
        GameState.Timer.MinutesElapsed = 1;
        GameState.Timer.SecondsElapsed = 4;
        Play.Wait (1f);
        // 1:04 plus one second reads 1:05, so the seconds keep two digits past the first minute.
        Assert.Contains ("label: Time: 1:05", Engine.Drawn);
    }

    [Fact]
    public void SpaceInThePauseMenuResumes ()
    {
        Play.NewGame (false);
        Play.Press (KeyCode.Escape);
        // Space, and not only Resume, leaves the pause menu.
        Play.Press (KeyCode.Space);
        Assert.False (GameState.IsPaused);
        Assert.DoesNotContain ("button: [Resume]", Engine.Drawn);
    }

    [Fact]
    public void ABossStillDrivingInLetsBulletsPass ()
    {
        Play.NewGame (false);
        Object.Instantiate (GameState.EnemySpawner.BossPrefab, new Vector3 (-2f, 0f), Quaternion.identity);
        Play.Press (KeyCode.Space);
        Play.Wait (0.3f);
        // The bullet flies past the boss at x -2 to beyond x 0, so a boss still driving in takes
        // no hits.
        Assert.True (GameObject.FindGameObjectsWithTag ("Bullet").Single ().transform.position.x > 0f);
        // With no hit and less than a second played, the score is still 0.
        Assert.Equal (0, GameState.Score);
    }

    [Fact]
    public void APickupNeverHealsPastMaxHealth ()
    {
        Play.NewGame (false);
        GameObject pedestrian = Play.Place (0, 3f, 3f);
        pedestrian.GetComponent<Pedestrian> ().ChanceOfHealthPickup = 1f;
        Play.Wait (0.1f);
        GameObject.FindGameObjectsWithTag ("HealthPickup").Single ().transform.position = GameState.Player.transform.position;
        Play.Wait (0.1f);
        Assert.Contains ("label: +1 Health", Engine.Drawn);
        // A fresh game starts at full health, so the pickup shows its label but leaves health at
        // the maximum.
        Assert.Equal (GameState.Player.MaxHealth, GameState.Player.CurrentHealth);
    }
}
