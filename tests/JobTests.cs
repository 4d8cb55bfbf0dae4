/*
 * Plays each feature of the game frame by frame through the Play helpers and checks what the
 * Engine records: drawn lines such as "label: …" and "button: [...]", sound names, and live
 * objects. Each test starts from a fresh Scene.Load, either directly or through Play.NewGame, and
 * then reads or sets the game's state through the static GameState. Many tests pass false to
 * NewGame, which switches the spawner off so that only the enemies placed with Play.Place by
 * prefab index are present. Time advances only through Engine.Frame, either directly or through
 * Play.Wait and the two frames that Press and Click run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, played through the start's scene.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Where the camera sits when it is not shaking; tests compare it exactly once a shake should
    /// be over.
    /// </summary>
    private static readonly Vector3 _cameraRest = new Vector3 (0f, 0f, -10f);

    /// <summary>
    /// Picks the one drawn line that starts with "texture: Logo", takes the text after "alpha ",
    /// drops the closing parenthesis and parses it with the invariant culture, so the decimal point
    /// is '.' on any machine; Single throws if the logo is drawn zero times or twice.
    /// </summary>
    private static float LogoAlpha () => float.Parse (Engine.Drawn.Single (l => l.StartsWith ("texture: Logo")).Split ("alpha ")[1].TrimEnd (')'), CultureInfo.InvariantCulture);

    [Fact]
    public void TheSplashFadesTheLogoInAndOutThenTheMainMenuShows ()
    {
        Scene.Load ();
        Play.Wait (1f);
        // A mid alpha at one second shows the logo fading in, and the menu title is not drawn yet.
        Assert.InRange (LogoAlpha (), 0.4f, 0.6f);
        Assert.DoesNotContain ("label: Taxi Chase", Engine.Drawn);

        Play.Wait (4f);
        // At five seconds the alpha is mid again, now fading out, with the title already drawn
        // beside it.
        Assert.InRange (LogoAlpha (), 0.4f, 0.6f);
        Assert.Contains ("label: Taxi Chase", Engine.Drawn);

        Play.Wait (1.5f);
        Assert.DoesNotContain (Engine.Drawn, l => l.StartsWith ("texture: Logo"));
        // By 6.5 seconds the logo is gone and the menu is exactly these five lines in this order,
        // which is why other tests wait 6.5 seconds before clicking.
        Assert.Equal (new[] { "box", "label: Taxi Chase", "button: [New Game]", "button: [How To Play]", "button: [Quit Game]" }, Engine.Drawn);
    }

    [Fact]
    public void HowToPlayShowsTheControlsUntilAKeyClosesIt ()
    {
        Scene.Load ();
        Play.Wait (6.5f);
        Play.Click ("How To Play");
        Assert.Contains (Engine.Drawn, l => l.StartsWith ("label: Move with WASD or the arrow keys"));
        Assert.DoesNotContain ("button: [New Game]", Engine.Drawn);

        // Only Return is tried here, and it brings the main menu back.
        Play.Press (KeyCode.Return);
        Assert.Contains ("button: [New Game]", Engine.Drawn);
    }

    [Fact]
    public void QuitGameEndsTheProgram ()
    {
        Scene.Load ();
        Play.Wait (6.5f);
        Play.Click ("Quit Game");
        Assert.True (Engine.HasQuit);
    }

    [Fact]
    public void NewGameStartsTheGameAndTheOverlayShowsTimeScoreAndHealth ()
    {
        Play.NewGame ();
        Assert.True (GameState.Player.gameObject.activeInHierarchy);
        // Exactly these three labels and nothing else, so no menu button is left on screen.
        Assert.Equal (new[] { "label: Time: 0:00", "label: Score: 0", "label: 000" }, Engine.Drawn);

        Play.Wait (2f);
        Assert.Contains ("label: Time: 0:02", Engine.Drawn);
    }

    [Fact]
    public void TheTaxiMovesTiltsAndStopsAtTheScreenBounds ()
    {
        // With the spawner off, no enemy can block or hurt the taxi while it moves.
        Play.NewGame (false);
        GameObject taxi = GameState.Player.gameObject;

        Engine.Hold (KeyCode.W);
        Play.Wait (0.2f);
        // After 0.2 seconds of holding W, the sprite is the upward tilt.
        Assert.Equal ("TaxiUp", Play.Sprite (taxi));
        Play.Wait (2f);
        Assert.InRange (taxi.transform.position.y, 4.5f, 4.99f);
        // W is still held, yet the sprite is back to level once the taxi rests at the top bound
        // below y 5, so the tilt follows the motion and not the key.
        Assert.Equal ("Taxi", Play.Sprite (taxi));
        Engine.Release (KeyCode.W);

        Engine.Hold (KeyCode.DownArrow);
        Play.Wait (0.2f);
        Engine.Release (KeyCode.DownArrow);
        // The sprite is read before any frame runs after the release, so it still shows the
        // downward tilt.
        Assert.Equal ("TaxiDown", Play.Sprite (taxi));
        float y = taxi.transform.position.y;
        Engine.Hold (KeyCode.UpArrow);
        Play.Wait (0.1f);
        Engine.Release (KeyCode.UpArrow);
        // The arrow keys move the taxi as WASD does.
        Assert.True (taxi.transform.position.y > y);

        Engine.Hold (KeyCode.D);
        Play.Wait (4f);
        // Four seconds of D would carry the taxi far past this range, so it stops at the right
        // bound below x 9.
        Assert.InRange (taxi.transform.position.x, 8f, 8.9f);
    }

    [Fact]
    public void ABulletFliesRightKillsTheEnemyItHitsAndIsDestroyedOffScreen ()
    {
        Play.NewGame (false);
        // The police is placed at x 2 on the taxi's row, right of it, so the shot meets it.
        GameObject police = Play.Place (1, 2f, 0f);

        Play.Press (KeyCode.Space);
        Assert.Contains ("GunShot", Engine.Sounds);
        // A single press fires exactly one bullet.
        GameObject bullet = GameObject.FindGameObjectsWithTag ("Bullet").Single ();
        float x = bullet.transform.position.x;
        Play.Wait (0.1f);
        // Covering more than one unit in 0.1 seconds means the bullet moves faster than 10 units
        // per second.
        Assert.True (bullet.transform.position.x > x + 1f);

        Play.Wait (0.5f);
        Assert.True (Play.IsKilled (police));
        // The bullet that hit is gone along with the kill.
        Assert.Empty (GameObject.FindGameObjectsWithTag ("Bullet"));

        Play.Press (KeyCode.Space);
        Play.Wait (1.5f);
        // A shot that hits nothing is removed within 1.5 seconds of leaving the screen.
        Assert.Empty (GameObject.FindGameObjectsWithTag ("Bullet"));
    }

    [Fact]
    public void EnemyWavesSpawnLeaveTheScreenAndSpeedUpEachMinute ()
    {
        Play.NewGame ();
        // High health keeps the game running while spawned enemies reach the taxi during the 500
        // frames.
        GameState.Player.CurrentHealth = 100;
        Dictionary<GameObject, Vector3> spawned = new Dictionary<GameObject, Vector3> ();
        for (int i = 0; i < 500; ++i)
        {
            Engine.Frame ();
            // The first position seen for each new enemy is taken as its spawn point.
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("Enemy").Where (e => !spawned.ContainsKey (e)))
                spawned[enemy] = enemy.transform.position;
        }
        Assert.Equal (new[] { "Kamikaze", "Pedestrian", "Police" }, spawned.Keys.Select (e => e.name).Distinct ().OrderBy (n => n));
        // Every enemy spawns at x 10 on one of five lanes spaced 1.75 apart.
        Assert.All (spawned.Values, p => Assert.True (p.x == 10f && new[] { -3.5f, -1.75f, 0f, 1.75f, 3.5f }.Contains (p.y)));

        // A pedestrian placed at x -9.9 has almost left on the left side and must be gone within
        // half a second.
        GameObject leaving = Play.Place (0, -9.9f, 4f);
        Play.Wait (0.5f);
        Assert.DoesNotContain (leaving, Engine.Objects);

        // The first spawn interval is copied before the minute turns; setting the seconds to 59
        // and waiting one second rolls them into minute one.
        Vector2 spawnTimes = GameState.EnemySpawner.SpawnTimes[0];
        GameState.Timer.SecondsElapsed = 59;
        Play.Wait (1f);
        Assert.Equal (1, GameState.Timer.MinutesElapsed);
        // Both bounds shrink by a quarter; for example, (2, 4) would become (1.5, 3).
        Assert.Equal (spawnTimes.x * 0.75f, GameState.EnemySpawner.SpawnTimes[0].x);
        Assert.Equal (spawnTimes.y * 0.75f, GameState.EnemySpawner.SpawnTimes[0].y);
    }

    [Fact]
    public void KillingAPedestrianCostsPointsAndItsPickupHealsTheTaxi ()
    {
        Play.NewGame (false);
        // The pedestrian at x -3 stands in the bullet's path.
        Play.Place (0, -3f, 0f);
        Play.Press (KeyCode.Space);
        Play.Wait (0.2f);
        // Less than a second has passed, so no time points are added and the score is only the -5
        // penalty.
        Assert.Contains ("label: Score: -5", Engine.Drawn);

        // Health starts below the maximum so that the heal shows.
        GameState.Player.CurrentHealth = 2;
        GameObject pedestrian = Play.Place (0, 3f, 3f);
        pedestrian.GetComponent<Pedestrian> ().ChanceOfHealthPickup = 1f;
        Play.Wait (0.1f);
        // Only the pickup right of x 0 is taken, because the first pedestrian at x -3 may also
        // have dropped one.
        GameObject pickup = GameObject.FindGameObjectsWithTag ("HealthPickup").Single (p => p.transform.position.x > 0f);
        // Moving the pickup onto the taxi collects it within the next frames.
        pickup.transform.position = GameState.Player.transform.position;
        Play.Wait (0.1f);
        // 2 + 1 = 3.
        Assert.Equal (3, GameState.Player.CurrentHealth);
        Assert.Contains ("label: +1 Health", Engine.Drawn);
        Assert.Contains ("Heal", Engine.Sounds);
    }

    [Fact]
    public void ThePoliceDrivesInBouncesAndItsShotsCostTheTaxiHealth ()
    {
        Play.NewGame (false);
        // Health 10 lets the test count several hits without the game ending.
        GameState.Player.CurrentHealth = 10;
        GameObject police = Play.Place (1, 10f, 0f);
        float topY = 0f;
        for (int i = 0; i < 400; ++i)
        {
            Engine.Frame ();
            // The highest y is tracked so the test can show that the police went up and came back
            // down.
            topY = Math.Max (topY, police.transform.position.y);
        }
        // It stops within one frame's step past its drawn distance of 3 to 8 units.
        Assert.InRange (police.transform.position.x, 1.9f, 7f);
        Assert.InRange (topY, 4f, 4.6f);
        // Ending below its peak shows that the police turned back at the top.
        Assert.True (police.transform.position.y < topY);

        int hits = Engine.Sounds.Count (s => s == "BulletDamage");
        Assert.True (hits > 0);
        // Each "BulletDamage" sound matches one point of health lost; for example, 3 hits leave 7.
        Assert.Equal (10 - hits, GameState.Player.CurrentHealth);
        Assert.Contains ("PoliceGunShot", Engine.Sounds);
    }

    [Fact]
    public void AKamikazeHomesInOnTheTaxiAndTouchingItCostsOneHealth ()
    {
        Play.NewGame (false);
        // The kamikaze starts above and to the right of the taxi's row, so homing in carries it
        // down.
        GameObject kamikaze = Play.Place (2, 6f, 3f);
        Play.Wait (0.5f);
        Assert.Equal ("KamikazeDown", Play.Sprite (kamikaze));

        Play.Wait (4.5f);
        Assert.True (Play.IsKilled (kamikaze));
        // A fresh game gives 3 health, and one touch leaves 2.
        Assert.Equal (2, GameState.Player.CurrentHealth);
    }

    [Fact]
    public void AKillShowsAnExplosionFloatingPointsAScreenShakeAndPlaysASound ()
    {
        Play.NewGame (false);
        // The police is placed at x -2, close to the taxi, so the shot lands within a few frames.
        GameObject police = Play.Place (1, -2f, 0f);
        Play.Press (KeyCode.Space);

        List<string> frames = new List<string> ();
        bool shaken = false;
        for (int i = 0; i < 30; ++i)
        {
            Engine.Frame ();
            Transform explosion = police.transform.FindChild ("Explosion");
            if (explosion != null && explosion.gameObject.activeSelf && explosion.GetComponent<SpriteRenderer> ().sprite != null)
                frames.Add (explosion.GetComponent<SpriteRenderer> ().sprite.name);
            // Any offset of the camera from x 0 and y 0 during these frames counts as a shake.
            shaken |= Camera.main.transform.position.x != 0f || Camera.main.transform.position.y != 0f;
        }
        // Distinct keeps the order of first appearance, so the three frames must play in sequence.
        Assert.Equal (new[] { "Explosion1", "Explosion2", "Explosion3" }, frames.Distinct ());
        // The floating points for a police kill read 10.
        Assert.Contains ("label: 10", Engine.Drawn);
        Assert.True (shaken);
        Assert.Contains ("Explosion", Engine.Sounds);

        Play.Wait (2f);
        // Two seconds later the shake is over and the camera is back at rest exactly.
        Assert.Equal (_cameraRest, Camera.main.transform.position);
        Assert.DoesNotContain (police, Engine.Objects);
    }

    [Fact]
    public void TheBackgroundScrollsLeftInEndlessTiles ()
    {
        Play.NewGame (false);
        Play.Wait (10f);
        float[] xs = GameObject.FindGameObjectsWithTag ("Background").Select (b => b.transform.position.x).OrderBy (x => x).ToArray ();
        // Exactly three tiles remain, however far the background has scrolled.
        Assert.Equal (3, xs.Length);
        Assert.InRange (xs[0], -17.8f, -0.01f);
        // Neighbouring tiles sit 17.8 units apart, and the leftmost lies within one tile width
        // left of 0, so the tiles wrap around instead of running out.
        Assert.InRange (xs[1] - xs[0], 17.79f, 17.81f);
        Assert.InRange (xs[2] - xs[1], 17.79f, 17.81f);
    }

    [Fact]
    public void EscapePausesAndTheInGameMenuResumesHelpsAndQuits ()
    {
        Play.NewGame (false);
        Play.Wait (1f);
        Play.Press (KeyCode.Escape);
        Assert.True (GameState.IsPaused);
        Vector3 position = GameState.Player.transform.position;
        Engine.Hold (KeyCode.D);
        Play.Wait (1.5f);
        Engine.Release (KeyCode.D);
        // While paused, a held key does not move the taxi and the timer stays at 0:01.
        Assert.Equal (position, GameState.Player.transform.position);
        Assert.Contains ("label: Time: 0:01", Engine.Drawn);

        Play.Click ("Help");
        Assert.Contains (Engine.Drawn, l => l.StartsWith ("label: Move with WASD or the arrow keys"));
        Play.Press (KeyCode.Return);
        Play.Click ("Help");
        // Return closed Help back to the pause menu; Escape pressed while Help is open leaves the
        // game paused, and Resume is shown again.
        Play.Press (KeyCode.Escape);
        Assert.True (GameState.IsPaused);
        Play.Click ("Resume");
        Assert.False (GameState.IsPaused);
        Assert.DoesNotContain ("button: [Resume]", Engine.Drawn);

        Play.Press (KeyCode.Escape);
        Play.Click ("Quit");
        Assert.Contains ("button: [New Game]", Engine.Drawn);
        // Quit ends the game: the taxi is inactive and the pause is cleared.
        Assert.False (GameState.Player.gameObject.activeInHierarchy);
        Assert.False (GameState.IsPaused);
    }

    [Fact]
    public void AtZeroHealthTheGameIsOverAndANewGameStartsClean ()
    {
        Play.NewGame (false);
        Play.Wait (1f);
        // One health left, and the kamikaze placed at x -4.5 reaches the taxi almost at once.
        GameState.Player.CurrentHealth = 1;
        Play.Place (2, -4.5f, 0f);
        Play.Wait (0.5f);
        Assert.Contains ("label: Game Over", Engine.Drawn);
        // 21 = 1 second + 20 for the kamikaze, whose crash counts as a kill.
        Assert.Contains ("label: Sad to say, you're dead.\n\nFinal Score: 21\nPlay Time: 0:01", Engine.Drawn);
        Assert.False (Camera.main.GetComponent<AudioSource> ().isPlaying);
        Assert.Contains ("Death", Engine.Sounds);
        // The camera is still shaking from the death.
        Assert.NotEqual (_cameraRest, Camera.main.transform.position);

        Play.Press (KeyCode.Escape);
        // Escape does not open the pause menu once the game is over.
        Assert.DoesNotContain ("button: [Resume]", Engine.Drawn);

        Play.Click ("Return to Main Menu");
        // Returning to the menu starts the music again, which stopped at the death, and clears
        // every enemy.
        Assert.True (Camera.main.GetComponent<AudioSource> ().isPlaying);
        Assert.Empty (GameObject.FindGameObjectsWithTag ("Enemy"));
        Play.Click ("New Game");
        Assert.Equal (new[] { "label: Time: 0:00", "label: Score: 0", "label: 000" }, Engine.Drawn);
        // The new game resets the overlay and puts the taxi back at (-6, 0).
        Assert.Equal (new Vector3 (-6f, 0f), GameState.Player.transform.position);
        Play.Wait (0.5f);
        Assert.Equal (_cameraRest, Camera.main.transform.position);
    }

    [Fact]
    public void AfterThreeMinutesTheBossComesAndTenHitsWinTheGame ()
    {
        Play.NewGame ();
        // High health keeps the taxi alive through the whole boss fight.
        GameState.Player.CurrentHealth = GameState.Player.MaxHealth = 100;
        GameState.Timer.MinutesElapsed = 3;
        Play.Wait (0.1f);
        // Three minutes bring the boss within 0.1 seconds, and it is the only enemy.
        GameObject boss = GameObject.FindGameObjectsWithTag ("Enemy").Single ();
        Assert.Equal ("Boss", boss.name);
        Assert.Contains ("BossIntro", Engine.Sounds);

        Play.Wait (5f);
        Assert.InRange (boss.transform.position.x, 1.9f, 4f);
        // At least one volley of enemy bullets shares one x with three different y values, so the
        // boss fires a three-way spread.
        Assert.Contains (GameObject.FindGameObjectsWithTag ("EnemyBullet").GroupBy (b => b.transform.position.x),
            volley => volley.Select (b => b.transform.position.y).Distinct ().Count () == 3);

        for (int shot = 0; shot < 40 && !GameState.HasWon; ++shot)
        {
            // Before each shot the taxi is set on the boss's row; the loop stops at the win or
            // after 40 shots.
            GameState.Player.transform.position = new Vector3 (-6f, boss.transform.position.y);
            Play.Press (KeyCode.Space);
            Play.Wait (0.3f);
        }
        // The score comes to the seconds elapsed plus 110.
        Assert.Equal (10, GameState.Score - 100 - GameState.Timer.SecondsElapsed);
        Assert.Contains ("label: Victory!", Engine.Drawn);
        // Exactly one drawn line ends with the final score and the play time.
        string victory = Engine.Drawn.Single (l => l.EndsWith ($"Final Score: {GameState.Score}\nPlay Time: {GameState.Timer.TimeString}"));

        HashSet<GameObject> blasts = new HashSet<GameObject> ();
        for (int i = 0; i < 100; ++i)
        {
            Engine.Frame ();
            blasts.UnionWith (Engine.Objects.Where (o => o.name == "Blast" && o.activeInHierarchy));
        }
        // Over 100 frames, five separate Blast objects become active.
        Assert.Equal (5, blasts.Count);
        Assert.Contains (victory, Engine.Drawn);

        Play.Click ("Return to Main Menu");
        Assert.Contains ("button: [New Game]", Engine.Drawn);
    }

    [Fact]
    public void TheScoreCountsSecondsAndKillsLessPedestrians ()
    {
        Play.NewGame (false);
        Play.Wait (2f);
        Assert.Equal (2, GameState.Score);

        foreach (int type in new[] { 1, 0, 2 })
        {
            // Police, pedestrian and kamikaze are placed in that order, each in the bullet's path
            // at x -3.
            Play.Place (type, -3f, 0f);
            Play.Press (KeyCode.Space);
            Play.Wait (0.3f);
        }
        // The kills add 10 for the police and 20 for the kamikaze and take 5 off for the
        // pedestrian, on top of the seconds.
        Assert.Equal (GameState.Timer.SecondsElapsed + 10 - 5 + 20, GameState.Score);
        Assert.Contains ($"label: Score: {GameState.Score}", Engine.Drawn);
    }
}
