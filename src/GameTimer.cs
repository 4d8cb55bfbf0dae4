/*
 * Counts unpaused play time until a win, adds one point to GameState.Score per second, raises
 * enemy difficulty each full minute, and keeps an m:ss string for the overlay and win screen.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {

	public int MinutesElapsed;
	public int SecondsElapsed;
	public string TimeString = string.Empty;
	private float _timer;

	void Awake () {
		GameState.Timer = this;
	}

	void Start() {
		Reset ();
	}

	void Update () {
		if (GameState.IsPaused || GameState.HasWon) {
			return;
		}

		_timer += Time.deltaTime;
		if (_timer > 1f) {
			_timer -= 1;
			SecondsElapsed++;
			GameState.Score++;
			if (SecondsElapsed >= 60) {
				SecondsElapsed -= 60;
				MinutesElapsed++;
				GameState.IncreaseDifficulty ();
			}
			// Seconds are zero-padded, so 2 minutes 5 seconds gives "2:05".
			TimeString = MinutesElapsed + ":";
			if (SecondsElapsed < 10) {
				TimeString += "0";
			}
			TimeString += SecondsElapsed;
		}
	}

	public void Reset() {
		MinutesElapsed = 0;
		SecondsElapsed = 0;
		TimeString = "0:00";
		_timer = 0f;
	}
}
