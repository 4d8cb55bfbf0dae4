/*
 * Draws the in-game HUD only while the player is alive and has not won. Elapsed time goes at the
 * top right, score at the top left, and health as a row of red zeros near the bottom centre.
 */
using UnityEngine;

public class Overlay : MonoBehaviour {

	private int _fontSize;
	private int _largeFontSize;
	private Rect _rectTime;
	private Rect _rectScore;
	private Rect _rectHealth;

	void Start () {
		_fontSize = GUIState.Skin.label.fontSize;
		_largeFontSize = _fontSize * 4;

		// All rectangles are sized in multiples of the skin's label font size and fixed once at
		// Start, so a later screen resize does not move them.
		_rectTime = new Rect (Screen.width - (_fontSize * 10), 0, _fontSize * 10, _fontSize * 1.2f);
		_rectScore = new Rect (0, 0, _fontSize * 10, _fontSize * 1.2f);
		_rectHealth = new Rect (Screen.width / 2 - (_fontSize * 10), 
			Screen.height - (_fontSize * 4), _fontSize * 20, _fontSize * 4);
	}

	void OnGUI() {
		if (!GameState.IsDead && !GameState.HasWon) {
			GUI.skin = GUIState.Skin;
			GUI.Label (_rectTime, "Time: " + GameState.Timer.TimeString);
			GUI.Label (_rectScore, "Score: " + GameState.Score);

			string playerHealth = string.Empty;
			// Each health point adds one "0", so 3 health draws "000" in red using rich-text
			// colour tags.
			for (int i = 0; i < GameState.Player.CurrentHealth; i++) {
				playerHealth += "0";
			}
			GUI.skin.label.fontSize = _largeFontSize;
			GUI.Label (_rectHealth, "<color=#ff0000ff>" + playerHealth + "</color>");
			GUI.skin.label.fontSize = _fontSize;
		}
	}
    
}
