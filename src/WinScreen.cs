/*
 * Registers itself in GameState on Awake, computes its layout at Start, and then hides itself
 * until GameState.Win shows it. While shown, it draws a full-screen background, a large title, and
 * the final score and play time. Its button calls GameState.Quit to return to the main menu.
 */
using UnityEngine;

public class WinScreen : MonoBehaviour {

	public Texture2D Background;
	private Rect _rectFullScreen;
	private Rect _rectTitle;
	private Rect _rectDescription;
	private Rect _rectButton;
	private int _titleFontSize;
	private int _fontSize;

	void Awake () {
		GameState.WinScreen = this;
	}

	void Start () {
		_fontSize = GUIState.Skin.label.fontSize;
		_titleFontSize = _fontSize * 5;

		_rectFullScreen = new Rect (0f, 0f, Screen.width, Screen.height);
		_rectTitle = new Rect (0f, 0f, Screen.width, Screen.height / 4);
		// Rows stack downward: the title fills the top quarter, then a centred half-width
		// description ten font sizes tall, then the button three tall.
		_rectDescription = new Rect (Screen.width / 4, _rectTitle.y + _rectTitle.height, Screen.width / 2, _fontSize * 10);
		_rectButton = new Rect (Screen.width / 4, _rectDescription.y + _rectDescription.height, Screen.width / 2, _fontSize * 3);

		gameObject.SetActive (false);

	}
	

	void Update () {
	
	}

	void OnGUI() {
		GUI.skin = GUIState.Skin;

		GUI.DrawTexture (_rectFullScreen, Background);
		GUI.skin.label.fontSize = _titleFontSize;
		GUI.Label (_rectTitle, "Victory!");
		GUI.skin.label.fontSize = _fontSize;
		GUI.Label (_rectDescription, "Congratulations! You've defeated the evil enemy and reign supreme!" +
			"\n\nFinal Score: " + GameState.Score + "\nPlay Time: " + GameState.Timer.TimeString);
		if (GUI.Button (_rectButton, "Return to Main Menu")) {
			GameState.Quit();
		}
	}
}
