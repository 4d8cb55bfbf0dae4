/*
 * Runs a timed splash over the white screen and logo. They fade in over _fadeTime seconds and then
 * hold for another period. At the end of the hold, the main menu is activated and the camera
 * colour is restored. They then fade out over a third period, after which the object destroys
 * itself.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {

	// Fields
	public Texture2D WhiteScreen;
	public GameObject MainMenu;
	public Texture2D Logo;
	private float _timer;
	private float _fadeTime;
	private float _alpha;
	private bool _isFadingIn = true; // if this is false, then it is fading out
	private bool _isSteady = true;
	private Rect _rectFullScreen;
	private Rect _rectLogo;
	private Color cameraColor;

	// Methods
	void Start () {
		_fadeTime = 2f;
		_timer = 0f;

		_rectFullScreen = new Rect (0, 0, Screen.width, Screen.height);
		float width = Logo.width;
		float height = Logo.height;
		_rectLogo = new Rect (Screen.width / 2 - (width / 2), Screen.height / 2 - (height / 2), width, height);

		cameraColor = Camera.main.backgroundColor;
		// The camera turns white for the splash; the saved colour returns once the fade-out phase
		// begins.
		Camera.main.backgroundColor = new Color (1f, 1f, 1f);
	}

	void Update () {
		_timer += Time.deltaTime;
		if (_timer >= _fadeTime) {
			_timer = 0;
			if (_isFadingIn) {
				_isFadingIn = false;
			} else {
				if (_isSteady) {
					_isSteady = false;
					MainMenu.SetActive (true);
					Camera.main.backgroundColor = cameraColor;
				} else {
					Camera.main.backgroundColor = cameraColor;
					Object.Destroy (gameObject);
				}
			}
		}

		if (_isFadingIn) {
			// During the hold, alpha keeps its last fade-in value just under 1, for example 0.99
			// if the final fade-in frame ended at 1.98 s.
			_alpha = _timer / _fadeTime;
		} else if (!_isSteady) {
			_alpha = 1 - _timer / _fadeTime; // fade from 1 to 0
		}
	}

	void OnGUI() {
		// GUI.color tints both textures with the current alpha and is reset to opaque white so
		// later GUI drawing is unaffected.
		GUI.color = new Color (1f, 1f, 1f, _alpha);
		GUI.DrawTexture (_rectFullScreen, WhiteScreen);
		GUI.DrawTexture (_rectLogo, Logo);
		GUI.color = new Color (1f, 1f, 1f, 1f);
	}
}
