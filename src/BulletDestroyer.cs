using UnityEngine;

/// <summary>
/// Simple class which handles destroying a bullet's gameObject after colliding with something.
/// </summary>
public class BulletDestroyer : MonoBehaviour
{
    /// <summary>
    /// Destroys any player or enemy bullet that enters this trigger, whatever fired it; other
    /// colliders pass through untouched.
    /// </summary>
    private void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag.Equals ("Bullet") || other.tag.Equals ("EnemyBullet"))
            Destroy (other.gameObject);
    }
}
