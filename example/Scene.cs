using UnityEngine;

/// <summary>
/// The game's scene as a Unity scene would hold it, built in code on the engine stand-in; the
/// fields are set as the inspector would set them. Art and sound are blank named placeholders. The
/// view is 17.8 by 10 units around the origin.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Loads the scene and starts the music, as the camera's audio source plays on awake.
    /// </summary>
    public static void Load ()
    {
        Engine.Load (Build);
        Camera.main.GetComponent<AudioSource> ().Play ();
    }

    private static void Build ()
    {
        GameObject camera = Create ("Main Camera", null, 0f, 0f, "MainCamera");
        camera.transform.position = new Vector3 (0f, 0f, -10f);
        camera.AddComponent<Camera> ().backgroundColor = new Color (0.2f, 0.3f, 0.5f);
        camera.AddComponent<AudioSource> ().clip = new AudioClip ("Music");
        camera.AddComponent<Shake> ();

        Create ("GUI").AddComponent<GUIManager> ().Skin = new GUISkin ();

        SplashScreen splash = Create ("Splash").AddComponent<SplashScreen> ();
        splash.WhiteScreen = new Texture2D ("WhiteScreen", Screen.width, Screen.height);
        splash.Logo = new Texture2D ("Logo", 512, 256);

        // The menus and screens are active at load so that their Awake registers them; each hides
        // itself in Start. The main menu's Awake hides the in-game objects before they wake.
        splash.MainMenu = Create ("Main Menu");
        MainMenu mainMenu = splash.MainMenu.AddComponent<MainMenu> ();
        Create ("In-Game Menu").AddComponent<InGameMenu> ();
        Create ("Help Menu").AddComponent<HelpMenu> ();
        Create ("Death Screen").AddComponent<DeathScreen> ().TransparentBlack = new Texture2D ("TransparentBlack", 1, 1);
        Create ("Win Screen").AddComponent<WinScreen> ().Background = new Texture2D ("VictoryBackground", 1, 1);

        // Prefabs are kept out of play under an inactive holder and copied by Instantiate.
        GameObject prefabs = Create ("Prefabs");
        prefabs.SetActive (false);
        GameObject bullet = Bullet (prefabs, "Bullet");
        GameObject enemyBullet = Bullet (prefabs, "EnemyBullet");

        Pedestrian pedestrian = Enemy<Pedestrian> (prefabs, "Pedestrian", 1f, 2f, 5, -5);
        foreach ((string name, float y) in new[] { ("PickupTop", 1f), ("PickupBottom", -1f) })
        {
            GameObject pickup = Create (name, pedestrian.gameObject, 0f, y, "HealthPickup");
            pickup.SetActive (false);
            Draw (pickup, "HealthPickup", 0.5f, 0.5f);
            pickup.AddComponent<AudioSource> ();
            pickup.AddComponent<HealthPickup> ().Sound = new AudioClip ("Heal");
        }

        Police police = Enemy<Police> (prefabs, "Police", 2f, 3f, 10, 10);
        police.BulletSpeed = 450f;
        police.HorizontalDistanceRange = new Vector2 (3f, 8f);
        police.Bullet = enemyBullet;
        police.GunShot = new AudioClip ("PoliceGunShot");
        (police.SpriteDefault, police.SpriteUp, police.SpriteDown) = Sprites ("Police");

        Kamikaze kamikaze = Enemy<Kamikaze> (prefabs, "Kamikaze", 3f, 4f, 20, 20);
        (kamikaze.SpriteDefault, kamikaze.SpriteUp, kamikaze.SpriteDown) = Sprites ("Kamikaze");

        Boss boss = Enemy<Boss> (prefabs, "Boss", 2f, 2f, 100, null, 2f);
        boss.MaxHealth = 10;
        boss.BulletSpeed = 400f;
        boss.HorizontalDistanceRange = new Vector2 (6f, 8f);
        boss.Bullet = enemyBullet;
        boss.GunShot = new AudioClip ("BossGunShot");
        boss.IntroSound = new AudioClip ("BossIntro");
        (boss.SpriteDefault, boss.SpriteUp, boss.SpriteDown) = Sprites ("Boss");
        GameObject bossExplosion = Create ("Explosion", boss.gameObject);
        bossExplosion.SetActive (false);
        bossExplosion.AddComponent<ExplosionBoss> ();
        for (int i = 0; i < 5; ++i)
            Explosion (bossExplosion, "Blast", (i - 2) * 0.4f, (i % 2 - 0.5f) * 0.8f);

        GameObject background = Create ("Background", prefabs, 0f, 0f, "Background");
        background.AddComponent<SpriteRenderer> ().sprite = new Sprite ("Street", 17.8f, 10f);

        // The in-game objects, shown by New Game.
        GameObject playerObject = Create ("Player", null, -6f, 0f, "Player");
        Draw (playerObject, "Taxi", 1.2f, 0.6f);
        playerObject.AddComponent<AudioSource> ();
        Player player = playerObject.AddComponent<Player> ();
        player.speed = 5f;
        player.bulletSpeed = 900f;
        player.bullet = bullet;
        (player.SpriteDefault, player.SpriteUp, player.SpriteDown) = Sprites ("Taxi");
        player.GunShot = new AudioClip ("GunShot");
        player.DeathSound = new AudioClip ("Death");
        player.BulletDamageSound = new AudioClip ("BulletDamage");

        GameObject timer = Create ("Game Timer");
        timer.AddComponent<GameTimer> ();
        GameObject overlay = Create ("Overlay");
        overlay.AddComponent<Overlay> ();
        GameObject input = Create ("Input Manager");
        input.AddComponent<InputManager> ();
        GameObject scrolling = Create ("Scrolling Background");
        ScrollingBackground scrollingBackground = scrolling.AddComponent<ScrollingBackground> ();
        scrollingBackground.Background = background;
        scrollingBackground.Speed = 2f;

        GameObject spawner = Create ("Enemy Spawner", null, 10f, 0f);
        for (int i = 0; i < 5; ++i)
            Create ("Spawn Point", spawner, 10f, i * 1.75f - 3.5f);
        EnemySpawner enemySpawner = spawner.AddComponent<EnemySpawner> ();
        enemySpawner.EnemyPrefabs = new[] { pedestrian.gameObject, police.gameObject, kamikaze.gameObject };
        enemySpawner.SpawnTimes = new[] { new Vector2 (3f, 6f), new Vector2 (5f, 9f), new Vector2 (4f, 8f) };
        enemySpawner.BossPrefab = boss.gameObject;

        mainMenu.InGameAssets = new[] { playerObject, spawner, timer, overlay, input, scrolling };

        // The edges of the view, and off screen the destroyers.
        Box (Create ("Top", null, 0f, 5.5f, "ScreenBound"), 20f, 1f);
        Box (Create ("Bottom", null, 0f, -5.5f, "ScreenBound"), 20f, 1f);
        Box (Create ("Left", null, -9.4f, 0f, "ScreenBound"), 1f, 12f);
        Box (Create ("Right", null, 9.4f, 0f, "ScreenBound"), 1f, 12f);
        Box (Create ("Enemy Destroyer", null, -11f, 0f), 1f, 14f).gameObject.AddComponent<EnemyDestroyer> ();
        Box (Create ("Bullet Destroyer Left", null, -12f, 0f), 1f, 30f).gameObject.AddComponent<BulletDestroyer> ();
        Box (Create ("Bullet Destroyer Right", null, 12f, 0f), 1f, 30f).gameObject.AddComponent<BulletDestroyer> ();
    }

    /// <summary>
    /// An object at that world position, under the parent if there is one.
    /// </summary>
    private static GameObject Create (string in_name, GameObject in_parent = null, float in_x = 0f, float in_y = 0f, string in_tag = "Untagged")
    {
        GameObject obj = new GameObject (in_name) { tag = in_tag };
        obj.transform.position = new Vector3 (in_x, in_y);
        obj.transform.parent = in_parent?.transform;
        return obj;
    }

    private static BoxCollider2D Box (GameObject in_obj, float in_width, float in_height)
    {
        BoxCollider2D box = in_obj.AddComponent<BoxCollider2D> ();
        box.size = new Vector2 (in_width, in_height);
        return box;
    }

    /// <summary>
    /// A sprite with a collider of its size.
    /// </summary>
    private static void Draw (GameObject in_obj, string in_sprite, float in_width, float in_height)
    {
        in_obj.AddComponent<SpriteRenderer> ().sprite = new Sprite (in_sprite, in_width, in_height);
        Box (in_obj, in_width, in_height);
    }

    private static (Sprite, Sprite, Sprite) Sprites (string in_name) =>
        (new Sprite (in_name, 1f, 1f), new Sprite (in_name + "Up", 1f, 1f), new Sprite (in_name + "Down", 1f, 1f));

    private static GameObject Bullet (GameObject in_prefabs, string in_tag)
    {
        GameObject bullet = Create (in_tag, in_prefabs, 0f, 0f, in_tag);
        Draw (bullet, in_tag, 0.3f, 0.1f);
        bullet.AddComponent<Rigidbody2D> ();
        return bullet;
    }

    /// <summary>
    /// An enemy prefab with its explosion and, where it has one, its point display.
    /// </summary>
    private static T Enemy<T> (GameObject in_prefabs, string in_name, float in_minSpeed, float in_maxSpeed, int in_points, int? in_shownPoints, float in_size = 1f) where T : Enemy, new ()
    {
        GameObject obj = Create (in_name, in_prefabs, 0f, 0f, "Enemy");
        Draw (obj, in_name, in_size, in_size);
        obj.AddComponent<AudioSource> ();
        T enemy = obj.AddComponent<T> ();
        enemy.Speed = new Vector2 (in_minSpeed, in_maxSpeed);
        enemy.Points = in_points;
        enemy.Explosion = new AudioClip ("Explosion");

        if (in_shownPoints != null)
        {
            Explosion (obj, "Explosion", 0f, 0f);
            GameObject pointDisplay = Create ("PointDisplay", obj);
            pointDisplay.SetActive (false);
            PointIndicator indicator = pointDisplay.AddComponent<PointIndicator> ();
            indicator.PointValue = in_shownPoints.Value;
            indicator.FloatSpeed = 1f;
            indicator.Duration = 1.5f;
        }
        return enemy;
    }

    private static void Explosion (GameObject in_parent, string in_name, float in_x, float in_y)
    {
        GameObject explosion = Create (in_name, in_parent, in_parent.transform.position.x + in_x, in_parent.transform.position.y + in_y);
        explosion.SetActive (false);
        explosion.AddComponent<SpriteRenderer> ();
        ExplosionAnimator animator = explosion.AddComponent<ExplosionAnimator> ();
        animator.Frames = new[] { new Sprite ("Explosion1", 1f, 1f), new Sprite ("Explosion2", 1f, 1f), new Sprite ("Explosion3", 1f, 1f) };
        animator.FrameTime = 0.1f;
    }
}
