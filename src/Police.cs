/*
 * An enemy that slides left for a random distance, then moves up and down between the screen
 * bounds. It fires one bullet straight left on a fixed timer from the moment it spawns. Screen
 * bounds flip its direction, and other contacts go to the base enemy handling. Kill adds points
 * and stops its audio before running the base death.
 */
using UnityEngine;

public class Police : Enemy
{
    public float BulletSpeed = 1.0f;
    public float ShootTime = 1.0f;
    public Sprite SpriteDefault;
    public Sprite SpriteUp;
    public Sprite SpriteDown;
    public Vector2 HorizontalDistanceRange;
    public GameObject Bullet;
    public AudioClip GunShot;

    private float _horizontalDistance;
    private float _shootTimer;
    private Vector2 _bulletForce;
    private bool _isGettingInPlace = true;
    private float _distanceTraveled;
    private bool _isMovingUp = true;
    private Vector3 _moveUp;
    private Vector3 _moveDown;

    override protected void Start ()
    {
        base.Start ();

        _horizontalDistance = Random.Range (HorizontalDistanceRange.x, HorizontalDistanceRange.y);
        _shootTimer = 0.0f;
        // ShootTime is set to 1.0 here, which replaces any value set on the component.
        ShootTime = 1.0f;
        _bulletForce = new Vector2 (-BulletSpeed, 0.0f);

        _moveUp = new Vector3 (0.0f, 1.0f);
        _moveDown = new Vector3 (0.0f, -1.0f);
    }

    override protected void Update ()
    {
        if (GameState.IsPaused)
            return;

        if (IsDead)
        {
            base.Update ();
            return;
        }

        // The timer runs before the approach check, so the police fires while it is still
        // approaching.
        _shootTimer += Time.deltaTime;

        if (_shootTimer >= ShootTime)
        {
            _shootTimer = 0.0f;

            ShootBullet ();
        }

        if (_isGettingInPlace)
        {
            transform.position += moveLeft * _speed * Time.deltaTime;
            // moveLeft.x is -1, so this grows by speed times frame time until it reaches
            // _horizontalDistance.
            _distanceTraveled -= moveLeft.x * _speed * Time.deltaTime;

            if (_distanceTraveled >= _horizontalDistance)
            {
                _isGettingInPlace = false;
               
                GetComponent<SpriteRenderer>().sprite = SpriteUp;
            }

            // Returning here means the first vertical step comes on the next frame.
            return;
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

    override public void Kill ()
    {
        GameState.Score += Points;
        // Stop halts the source's playback, and then base.Kill plays the explosion clip on the
        // same source.
        GetComponent<AudioSource> ().Stop ();
        base.Kill ();
    }

    private void ShootBullet ()
    {
        Vector3 spawnPoint = new Vector3 (transform.position.x, transform.position.y, 0.5f);

        GameObject bullet = Instantiate (Bullet, spawnPoint, Quaternion.identity) as GameObject;
        bullet.GetComponent<Rigidbody2D>().AddForce (_bulletForce);

        GetComponent<AudioSource>().PlayOneShot(GunShot);
    }

    override protected void OnTriggerEnter2D (Collider2D other)
    {
        // React to screen bounds
        if (other.tag.Equals ("ScreenBound"))
        {
            // Unlike the boss, the police obeys the bounds even during its approach.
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
        // Base handling for other
        else
        {
            base.OnTriggerEnter2D (other);
        }
    }
}
