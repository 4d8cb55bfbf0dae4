/*
 * An enemy that, while still to the right of the player, steers left and toward the player's
 * height, showing an up, down or level sprite. Once past the player it flies straight left. Kill
 * adds its points before running the base death.
 */
using UnityEngine;

public class Kamikaze : Enemy
{
    Player _player;
    public Sprite SpriteDefault;
    public Sprite SpriteUp;
    public Sprite SpriteDown;

    override protected void Start ()
    {
        base.Start ();

        _player = GameState.Player;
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
        
        Vector3 distance = _player.transform.position - transform.position;

        // If the kamikaze is to the right of the player, then try to attack the player
        if (distance.x < 0)
        {
            // The direction (-1, distance.y) is normalized, so a vertical gap of 1 gives about
            // (-0.71, 0.71), and a larger gap steers more steeply.
            transform.position += new Vector3(moveLeft.x, distance.y, 0).normalized * _speed * Time.deltaTime;

            // The band from -0.1 to 0.1 keeps the level sprite when the two are nearly aligned.
            if (distance.y > 0.1)
            {
                GetComponent<SpriteRenderer>().sprite = SpriteUp;
            }
            else if (distance.y < -0.1)
            {
                GetComponent<SpriteRenderer>().sprite = SpriteDown;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = SpriteDefault;
            }
        }
        // If they are past the player, behave like a normal enemy
        else
        {
            transform.position += moveLeft * _speed * Time.deltaTime;
            GetComponent<SpriteRenderer>().sprite = SpriteDefault;
        }
    }

    override public void Kill ()
    {
        GameState.Score += Points;

        base.Kill ();
    }
}
