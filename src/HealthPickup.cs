/*
 * Drifts a pickup along MoveLeft while play is unpaused. When the player touches it, it heals one
 * point, plays its sound, and hides its sprite and collider. It then shows a fading green "+1
 * Health" label at a random screen spot until the object is destroyed Duration seconds later.
 */
using UnityEngine;

public class HealthPickup : MonoBehaviour {

	public float Speed = 1f;
	public Vector3 MoveLeft;
	public AudioClip Sound;
	private float _timer;
	private float _alpha;
	private float Duration = 2f;
	private Color _color;
	private Color _origColor;
	private int _fontSize;
	private int _largeFontSize;
	private Rect _rect = new Rect ();
	private bool _pickedUp;

	void Start () {
		_color = Color.green;
		_origColor = GUIState.Skin.label.normal.textColor;
	}
	
	void OnEnable() {
		_fontSize = GUIState.Skin.label.fontSize;
		_largeFontSize = _fontSize * 3;
		// The label box is ten large glyphs wide and one tall at a random origin, so it can run
		// past the right or bottom edge.
		_rect = new Rect (Random.Range (0, Screen.width), Random.Range (0, Screen.height),
			_largeFontSize * 10, _largeFontSize);
	}


	void Update () {
		if (GameState.IsPaused) {
			return;
		}
		transform.position += MoveLeft * Speed * Time.deltaTime;
		if (_pickedUp) {
			_timer += Time.deltaTime;
			if (_timer >= Duration) {
				Object.Destroy (gameObject); // destroy this object
			}
			// Alpha falls linearly; with Duration 2, at 0.5 s it is 1 - 0.5/2 = 0.75.
			_alpha = 1f - _timer / Duration;
			_color = new Color (_color.r, _color.g, _color.b, _alpha);
		}
	}

	void OnGUI() {
		if (_pickedUp) {
			GUI.skin = GUIState.Skin;
			// The skin is shared by other labels, so its colour and size are put back right after
			// this label.
			GUI.skin.label.normal.textColor = _color;
			GUI.skin.label.fontSize = _largeFontSize;
			GUI.Label (_rect, "+1 Health");
			GUI.skin.label.fontSize = _fontSize;
			GUI.skin.label.normal.textColor = _origColor;
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag.Equals ("Player")) {
			other.GetComponent<Player>().Heal(1);
			GetComponent<AudioSource> ().PlayOneShot (Sound);
			GetComponent<SpriteRenderer> ().enabled = false;
			GetComponent<BoxCollider2D> ().enabled = false;
			_pickedUp = true;
			// The delayed Destroy counts engine time, so it still fires while the pause flag stops
			// this script's own fade.
			Object.Destroy (gameObject, Duration);
		}
	}
}
