/*
 * Turns on the child explosions one at a time, every 0.25 s, from the last child to the first,
 * then stops. With four children, the final one turns on after one second.
 */
using UnityEngine;

public class ExplosionBoss : MonoBehaviour
{
    private float _explodeTime;
    private float _timer;
    private int _currentExplosion;
    private bool _isFinished;

    private void Start ()
    {
        _explodeTime = 0.25f;
        _timer = 0.0f;
        _currentExplosion = transform.childCount - 1;
    }

    private void Update ()
    {
        if (_isFinished)
            return;

        _timer += Time.deltaTime;

        if (_timer >= _explodeTime)
        {
            _timer = 0.0f;

            transform.GetChild(_currentExplosion).gameObject.SetActive(true);

            --_currentExplosion;

            if (_currentExplosion < 0)
            {
                _isFinished = true;
            }
        }
    }
}
