using UnityEngine;

/// <summary>
/// An enemy, which handles it's own movement as well as reacting to other game objects.
/// </summary>
public class Enemy : MonoBehaviour
{
    /// <summary>
    /// x and y are the minimum and maximum of the random speed range.
    /// </summary>
    public Vector2 Speed;
    public int Points = 10;
    public AudioClip Explosion;

    protected Vector3 moveLeft;
    protected bool IsDead;

    protected float _speed;

    virtual protected void Start ()
    {
        moveLeft = new Vector3 (-1.0f, 0.0f);
        _speed = Random.Range (Speed.x, Speed.y);

        // Forced at start so the destroyers and the reset code can find every enemy by tag.
        tag = "Enemy";
    }

    virtual protected void Update ()
    {
        if (GameState.IsPaused)
            return;

        // Move to the left
        transform.position += moveLeft * _speed * Time.deltaTime;
    }

    virtual protected void OnTriggerEnter2D (Collider2D other)
    {
        // Hits that arrive in the same physics step as the kill find the enemy already dead.
        if (IsDead)
            return;

        if (other.tag.Equals ("Bullet"))
        {
            // Killing a bullet's target grants no score here; subclasses add or subtract points in
            // their own Kill.
            Kill ();

            Destroy (other.gameObject);
        }
        else if (other.tag.Equals ("Player"))
        {
            // Touching the player costs the enemy its life and the player one health.
            Kill ();

            Player player = other.GetComponent<Player> ();
            player.TakeDamage (1);
        }
    }

    virtual public void Kill ()
    {
        GameState.ShakeScreen();

        IsDead = true;

        // Requires child objects named "Explosion" and "PointDisplay" on every enemy prefab.
        GameObject explosion = transform.FindChild("Explosion").gameObject;
        explosion.SetActive(true);

        GameObject pointDisplay = transform.FindChild("PointDisplay").gameObject;
        pointDisplay.SetActive(true);

        GetComponent<AudioSource>().PlayOneShot(Explosion);

        // Disabling the collider prevents a second Kill from later bullets during the 2 second
        // fade-out.
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;
        
        Destroy (gameObject, 2.0f);
    }
}
