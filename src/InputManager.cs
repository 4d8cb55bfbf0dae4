/*
 * Forwards each Escape key press to GameState's escape handling.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			GameState.HandleEscapeKey();
		}
	}
}
