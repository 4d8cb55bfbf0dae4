/*
 * A harmless enemy that may release a health pickup beside it, and that costs the player points
 * when killed.
 */
using UnityEngine;

public class Pedestrian : Enemy
{
    public float ChanceOfHealthPickup = 0.5f;

    override protected void Start ()
    {
        base.Start ();

        if (Random.Range (0.0f, 1.0f) <= ChanceOfHealthPickup)
        {
            GameObject pickup;

            if (Random.Range (0.0f, 1.0f) >= 0.5f)
            {
                pickup = transform.FindChild ("PickupTop").gameObject;
            }
            else
            {
                pickup = transform.FindChild ("PickupBottom").gameObject;
            }

            pickup.SetActive (true);
            // Detaching the pickup keeps it alive when the pedestrian is destroyed. It is given
            // the same speed and direction so it moves alongside the pedestrian.
            pickup.transform.parent = null;

            HealthPickup healthPickup = pickup.GetComponent<HealthPickup> ();
            healthPickup.Speed = _speed;
            healthPickup.MoveLeft = moveLeft;
        }
    }

    override public void Kill ()
    {
        GameState.Score -= Points;
        
        base.Kill ();
    }
}
