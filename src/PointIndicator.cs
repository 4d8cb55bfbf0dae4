/*
 * Shows a point value as a fading label at a random screen spot. Positive values are green and
 * zero or negative values are red. The label fades from opaque to clear over Duration seconds, and
 * then the object destroys itself.
 */
using UnityEngine;

public class PointIndicator : MonoBehaviour {

	public int PointValue;
	public float FloatSpeed;
	public float Duration;
	private bool _floatingUp;
	private float _timer;
	private float _alpha;
	private Color _color;
	private Color _origColor;
	private int _fontSize;
	private int _largeFontSize;
	private Rect _rect = new Rect();

	void Start () {
		if (PointValue > 0) {
			_floatingUp = true;
			_color = Color.green;
		}
		else {
			_floatingUp = false;
			_color = Color.red;
		}
		_origColor = GUIState.Skin.label.normal.textColor;
	}

	void OnEnable() {
		_fontSize = GUIState.Skin.label.fontSize;
		_largeFontSize = _fontSize * 3;
		_rect = new Rect (Random.Range (0, Screen.width), Random.Range (0, Screen.height),
			_largeFontSize * 3, _largeFontSize);
	}

	void Update () {
		_timer += Time.deltaTime;
		if (_timer >= Duration) {
			Object.Destroy (gameObject); // destroy this object
		}
		// Alpha is 1 - elapsed/Duration, so with Duration 1.5 it is 0.8 after 0.3 s; this timer
		// keeps running even while paused.
		_alpha = 1f - _timer / Duration;
		_color = new Color(_color.r, _color.g, _color.b, _alpha);
	}

	void OnGUI() {
		GUI.skin = GUIState.Skin;
		// The shared skin's colour and size are changed only for this label and restored straight
		// after.
		GUI.skin.label.normal.textColor = _color;
		GUI.skin.label.fontSize = _largeFontSize;
		GUI.Label (_rect, PointValue.ToString ());
		GUI.skin.label.fontSize = _fontSize;
		GUI.skin.label.normal.textColor = _origColor;
	}
}
