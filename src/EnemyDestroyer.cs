using UnityEngine;

/// <summary>
/// An impassible trigger which destroys any enemies which step into the area, used just off screen.
/// </summary>
public class EnemyDestroyer : MonoBehaviour
{
    /// <summary>
    /// Placed just off screen; removes enemies that left the play area.
    /// </summary>
    private void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag.Equals ("Enemy"))
        {
            Destroy (other.gameObject);
        }
    }
}
