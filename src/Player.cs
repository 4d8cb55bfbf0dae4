/*
 * Moves the ship by the Horizontal and Vertical axes, picks its sprite by vertical direction, and
 * fires a bullet on Fire1; all of this is skipped while paused. Screen-bound triggers block
 * movement toward an edge from entering it until leaving it. Enemy-bullet triggers cost health and
 * shake the camera, and at zero they stop the camera's music and call GameState.Die. Awake
 * registers the player in GameState, and Start calls GameState.Initialize.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	// Fields
	public float speed = 1f;
	public float bulletSpeed = 10f;
	public GameObject bullet;
	public Sprite SpriteDefault;
	public Sprite SpriteUp;
	public Sprite SpriteDown;
	private bool _canMoveUp;
	private bool _canMoveDown;
	private bool _canMoveLeft;
	private bool _canMoveRight;
	public int MaxHealth = 3;
	public int CurrentHealth = 3;
	private Vector3 _startPosition;
	public AudioClip GunShot;
	public AudioClip DeathSound;
	public AudioClip BulletDamageSound;

	// Methods
	void Awake () {
		GameState.Player = this;
		// Captured in Awake so that OnEnable can put the ship back here each time it is
		// re-enabled.
		_startPosition = transform.position;
	}
	
	void Start () {
		CurrentHealth = MaxHealth;
		_canMoveUp = true;
		_canMoveDown = true;
		_canMoveLeft = true;
		_canMoveRight = true;

		GameState.Initialize ();
	}

	void OnEnable() {
		transform.position = _startPosition;
	}

	void Update () {
		if (GameState.IsPaused) {
			return;
		}

		Vector3 movement = new Vector3 (Input.GetAxis ("Horizontal"), Input.GetAxis ("Vertical"), 0f);

		// Only the direction toward the touched bound is zeroed, so the ship can still move away
		// from that edge.
		if ((movement.y > 0 && !_canMoveUp) ||
			(movement.y < 0 && !_canMoveDown)) {
			movement.y = 0; // Player cannot move in that direction
		}

		if ((movement.x < 0 && !_canMoveLeft) ||
			(movement.x > 0 && !_canMoveRight)) {
			movement.x = 0; // Player cannot move in that direction
		}

		SetAnimationSprite (movement.y);
		transform.position += movement * speed * Time.deltaTime;

		if (Input.GetButtonDown ("Fire1")) {
			ShootBullet ();
		}
	}

	private void ShootBullet() {
		Vector3 origin = new Vector3 (transform.position.x, transform.position.y, 0.5f);
		GameObject newBullet = (GameObject)Instantiate (bullet, origin, Quaternion.identity);
		// The bullet gets a single push along +x of size bulletSpeed, applied as a force rather
		// than set as a velocity.
		newBullet.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (bulletSpeed, 0));
		GetComponent<AudioSource> ().PlayOneShot (GunShot);
	}

	private void SetAnimationSprite(float in_y) {
		if (in_y > 0) {
			GetComponent<SpriteRenderer>().sprite = SpriteUp;
		}
		else if (in_y < 0) {
			GetComponent<SpriteRenderer>().sprite = SpriteDown;
		}
		else {
			GetComponent<SpriteRenderer>().sprite = SpriteDefault;
		}
	}

	public void TakeDamage(int in_amount) {
		// Health drops by exactly one per call whatever in_amount is, and the screen shake also
		// runs on the fatal hit.
		CurrentHealth--;
		if (CurrentHealth <= 0) {
			Die ();
		}
		GameState.ShakeScreen ();
	}

	public void Heal(int in_amount) {
		CurrentHealth += in_amount;
		if (CurrentHealth > MaxHealth) {
			CurrentHealth = MaxHealth;
		}
	}

	private void Die () {
		// The IsDead check stops later hits below zero from replaying the death sound or calling
		// GameState.Die again.
		if (!GameState.IsDead) {
			Camera.main.GetComponent<AudioSource> ().Stop ();
			GetComponent<AudioSource> ().PlayOneShot (DeathSound);
			GameState.Die ();
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag.Equals ("EnemyBullet")) {
			TakeDamage (1);
			Object.Destroy (other.gameObject);
			GetComponent<AudioSource> ().PlayOneShot (BulletDamageSound);
		} else if (other.tag.Equals ("ScreenBound")) {
			// Bounds are told apart by substrings of their object names, checked in this order, so
			// a name holding both Top and Left counts as Top.
			if (other.name.Contains ("Top")) {
				_canMoveUp = false;
			} else if (other.name.Contains ("Bottom")) {
				_canMoveDown = false;
			} else if (other.name.Contains ("Left")) {
				_canMoveLeft = false;
			} else if (other.name.Contains ("Right")) {
				_canMoveRight = false;
			}
		}
	}

	void OnTriggerExit2D(Collider2D other) {
		if (other.tag.Equals ("ScreenBound")) {
			if (other.name.Contains ("Top")) {
				_canMoveUp = true;
			} else if (other.name.Contains ("Bottom")) {
				_canMoveDown = true;
			} else if (other.name.Contains ("Left")) {
				_canMoveLeft = true;
			} else if (other.name.Contains ("Right")) {
				_canMoveRight = true;
			}
		}
	}
}
