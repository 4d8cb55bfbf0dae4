using UnityEngine;

/// <summary>
/// Shakes the main camera it sits on with small random offsets, then puts it back where it was.
/// </summary>
public class Shake : MonoBehaviour {

	public float Magnitude = 0.1f;
	private float _timer;
	private Vector3 _restPosition;

	/// <summary>
	/// A call during a shake only extends it; the rest position is taken when the camera is still,
	/// so calls every frame never make it drift.
	/// </summary>
	public void MinorShake(float in_duration) {
		if (_timer <= 0f) {
			_restPosition = transform.position;
		}
		if (in_duration > _timer) {
			_timer = in_duration;
		}
	}

	/// <summary>
	/// There is no pause check: the death screen shakes while the game is paused.
	/// </summary>
	void Update () {
		if (_timer <= 0f) {
			return;
		}

		_timer -= Time.deltaTime;
		if (_timer > 0f) {
			transform.position = _restPosition + new Vector3 (Random.Range (-Magnitude, Magnitude), Random.Range (-Magnitude, Magnitude), 0f);
		} else {
			transform.position = _restPosition;
		}
	}
}
