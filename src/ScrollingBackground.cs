/*
 * Scrolls NumOfCopies copies of the Background sprite left at Speed while unpaused, laid side by
 * side from the camera position. The copy that has scrolled off is moved behind the last one, so
 * the strip never ends.
 */
using UnityEngine;

public class ScrollingBackground : MonoBehaviour {

	// Object Fields
	public int NumOfCopies = 3;
	public int Layer = 1;
	public GameObject Background;
	public float Speed = 10f;
	private GameObject[] _backgrounds;
	private Vector3 moveLeft;
	private int _nextActiveBG;
	private int _currentActiveBG;
	private int _lastActiveBG;
	private float _spriteSizeX;
	

	void Start () {
		moveLeft = new Vector3(-1, 0);
	}
		
	void OnEnable() {
		Reset ();
	}
	 
	void Update () {
		if (GameState.IsPaused) {
			return;
		}
		
		for (int i = 0; i < NumOfCopies; i++) {
			_backgrounds[i].transform.position += moveLeft * Speed * Time.deltaTime;
		}
		
		// When the next copy reaches x 0, the current copy jumps one sprite width past the last
		// copy and the indices rotate. For example, with 3 copies, current 0, next 1, last 2
		// becomes current 1, next 2, last 0.
		if (_backgrounds[_nextActiveBG].transform.position.x <= 0) {
			Vector3 lastPosition = _backgrounds[_lastActiveBG].transform.position;
			Vector3 nextPosition = new Vector3(lastPosition.x + _spriteSizeX, lastPosition.y, lastPosition.z);
			_backgrounds[_currentActiveBG].transform.position = nextPosition;
			_lastActiveBG = _currentActiveBG;
			_currentActiveBG = _nextActiveBG;
			_nextActiveBG++;
			if (_nextActiveBG >= NumOfCopies) {
				_nextActiveBG = 0;
			}
		}
	}

	public void Reset() {
		_backgrounds = new GameObject[NumOfCopies];

		Vector2 cameraPos = Camera.main.transform.position;
		_spriteSizeX = Background.GetComponent<SpriteRenderer> ().sprite.bounds.size.x;
		for (int i = 0; i < NumOfCopies; i++) {
			float offsetX = _spriteSizeX * i;
			Vector3 spawnPosition = new Vector3(cameraPos.x + offsetX, cameraPos.y, Layer);
			_backgrounds[i] = (GameObject)Instantiate(Background, spawnPosition, Quaternion.identity);
		}
		_currentActiveBG = 0;
		_nextActiveBG = 1;
		_lastActiveBG = NumOfCopies - 1;
	}
}
