using UnityEngine;

/// <summary>
/// Handles animating an explosion effect of the specific type, then destroys the game object afterwards.
/// </summary>
public class ExplosionAnimator : MonoBehaviour
{
    public Sprite[] Frames;
    public float FrameTime;

    private float _timer;
    private int _currentFrame;

    /// <summary>
    /// Frames must have at least one sprite.
    /// </summary>
    private void Start ()
    {
        _timer = 0.0f;
        _currentFrame = 0;

        GetComponent<SpriteRenderer> ().sprite = Frames[_currentFrame];
    }

    private void Update ()
    {
        _timer += Time.deltaTime;

        if (_timer >= FrameTime)
        {
            _timer = 0.0f;

            ++_currentFrame;

            // The object is destroyed after the last frame has been shown for one FrameTime.
            if (_currentFrame >= Frames.Length)
            {
                Destroy (gameObject);
            }
            else
            {
                GetComponent<SpriteRenderer> ().sprite = Frames[_currentFrame];
            }
        }
    }
}
