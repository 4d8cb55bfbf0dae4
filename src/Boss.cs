/*
 * Drives the final enemy. It slides left for a random distance, then moves up and down between the
 * screen bounds while firing a three-way spread on a timer. Start picks the stop distance and
 * builds the spread from BulletSpeed. Update runs the approach phase until that distance is
 * covered, then the shooting and vertical phase, whose direction OnTriggerEnter2D flips at the
 * bounds. Each player bullet costs one health, shortens the firing interval and adds score.
 * Reaching zero calls Kill, which wins the game instead of running the base enemy death.
 */
using UnityEngine;

public class Boss : Enemy
{
    public float BulletSpeed = 1.0f;
    public float ShootTime = 1.0f;
    public Sprite SpriteDefault;
    public Sprite SpriteUp;
    public Sprite SpriteDown;
    public int MaxHealth = 10;
    public Vector2 HorizontalDistanceRange;
    public GameObject Bullet;
    public AudioClip GunShot;
    public AudioClip IntroSound;

    private float _horizontalDistance;
    private float _shootTimer;
    private Vector2[] _bulletForces;
    private bool _isGettingInPlace = true;
    private float _distanceTraveled;
    private bool _isMovingUp = true;
    private Vector3 _moveUp;
    private Vector3 _moveDown;
    private int _currentHealth;

    override protected void Start ()
    {
        base.Start ();

        _moveUp = new Vector3 (0.0f, 1.0f);
        _moveDown = new Vector3 (0.0f, -1.0f);

        _horizontalDistance = Random.Range (HorizontalDistanceRange.x, HorizontalDistanceRange.y);
        _shootTimer = 0.0f;

        _bulletForces = new Vector2[3];

        // With BulletSpeed 4 the forces are (-4, 0), (-4, -2) and (-4, 2): one straight left and
        // two angled up and down at half the horizontal slope.
        _bulletForces [0] = new Vector2 (-BulletSpeed, 0.0f);
        _bulletForces [1] = new Vector2 (-BulletSpeed, -BulletSpeed / 2.0f);
        _bulletForces [2] = new Vector2 (-BulletSpeed, BulletSpeed / 2.0f);

        _currentHealth = MaxHealth;

        GetComponent<AudioSource>().PlayOneShot(IntroSound);
    }

    override protected void Update ()
    {
        if (GameState.IsPaused)
            return;

        // Once dead, base.Update only drifts the hidden boss left until the delayed Destroy from
        // Kill removes it.
        if (IsDead)
        {
            base.Update ();
            return;
        }

        if (_isGettingInPlace)
        {
            transform.position += moveLeft * _speed * Time.deltaTime;
            // moveLeft.x is -1, so this adds speed times frame time; at speed 2 and 0.02 s per
            // frame it grows by 0.04.
            _distanceTraveled -= moveLeft.x * _speed * Time.deltaTime;

            if (_distanceTraveled >= _horizontalDistance)
            {
                _isGettingInPlace = false;
                
                // The vertical phase starts moving up, matching _isMovingUp's initial true, so the
                // up sprite is shown.
                GetComponent<SpriteRenderer>().sprite = SpriteUp;
            }
        }
        else
        {
            _shootTimer += Time.deltaTime;

            if (_shootTimer >= ShootTime)
            {
                // Resetting to zero instead of subtracting ShootTime drops any overshoot, so at
                // most one volley fires per frame.
                _shootTimer = 0.0f;

                ShootBullets();
            }

            if (_isMovingUp)
            {
                transform.position += _moveUp * _speed * Time.deltaTime;
            }
            else
            {
                transform.position += _moveDown * _speed * Time.deltaTime;
            }
        }
    }

    private void ShootBullets ()
    {
        Vector3 spawnPoint = new Vector3 (transform.position.x, transform.position.y, 0.5f);

        foreach (Vector2 bulletForce in _bulletForces)
        {
            GameObject bullet = Instantiate (Bullet, spawnPoint, Quaternion.identity) as GameObject;
            bullet.GetComponent<Rigidbody2D>().AddForce (bulletForce);
            // Make the bullet face the right direction visually
            bullet.transform.right = bulletForce;
        }

        GetComponent<AudioSource>().PlayOneShot(GunShot);
    }

    override protected void OnTriggerEnter2D (Collider2D other)
    {
        // While approaching, every contact is ignored, so the boss can neither be hurt nor hurt
        // the player until it stops.
        if (_isGettingInPlace)
            return;

        if (other.tag.Equals ("ScreenBound"))
        {
            if (other.name.Contains ("Bottom"))
            {
                _isMovingUp = true;
                GetComponent<SpriteRenderer>().sprite = SpriteUp;
            }
            else if (other.name.Contains ("Top"))
            {
                _isMovingUp = false;
                GetComponent<SpriteRenderer>().sprite = SpriteDown;
            }
        }
        else if (other.tag.Equals ("Bullet"))
        {
            Destroy (other.gameObject);

            // Health can drop below zero from several hits in one frame; Kill runs only on the
            // hit that reaches zero.
            _currentHealth -= 1;

            if (_currentHealth == 0)
            {
                Kill ();
            }

            // Each hit shortens the firing interval by 1%; starting from 1.0 s, ten hits leave
            // about 0.904 s.
            ShootTime *= 0.99f;

            GameState.Score += 1;

            GameState.ShakeScreen();
        }
        else if (other.tag.Equals ("Player"))
        {
            Player player = other.GetComponent<Player> ();
            player.TakeDamage(1);
        }
    }

    override public void Kill ()
    {
        GameState.ShakeScreen();

        GameState.Score += Points;
        GameState.Win();

        IsDead = true;
        
        GameObject explosion = transform.FindChild("Explosion").gameObject;
        explosion.SetActive(true);

        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;
        // The explosion clip is the Explosion field inherited from Enemy.
        GetComponent<AudioSource>().PlayOneShot(Explosion);

        Destroy(gameObject, 5.0f);
    }
}
