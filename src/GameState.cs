using UnityEngine;

/// <summary>
/// Shared game state. The shown components register themselves here in Awake, so these fields are
/// null until those objects have woken.
/// </summary>
public static class GameState {

	public static bool IsPaused;
	public static int Score;

	public static GameTimer Timer;
	public static Player Player;
	public static EnemySpawner EnemySpawner;
	public static Shake ScreenShaker;
	public static InGameMenu InGameMenu;
	public static HelpMenu HelpMenu;
	public static MainMenu MainMenu;
	public static DeathScreen DeathScreen;
	public static WinScreen WinScreen;
	public static bool IsDead;
	public static bool HasWon;

	
	public static void Initialize() {
		ScreenShaker = Camera.main.GetComponent<Shake> ();
		IsPaused = false;
		Score = 0;
	}

	/// <summary>
	/// Escape does nothing after death, and goes back from help to the pause menu. Otherwise
	/// pause and menu flip together, so they stay in step only while nothing else changes one of
	/// them alone.
	/// </summary>
	public static void HandleEscapeKey() {
		if (!IsDead) {
			if (HelpMenu.gameObject.activeSelf) {
				ShowInGameMenu ();
			} else {
				IsPaused = !IsPaused;
				InGameMenu.gameObject.SetActive (!InGameMenu.gameObject.activeSelf);
			}
		}
	}

	public static void ShowHelp() {
		InGameMenu.gameObject.SetActive (false);
		HelpMenu.gameObject.SetActive (true);
	}

	public static void ShowInGameMenu() {
		HelpMenu.gameObject.SetActive (false);
		InGameMenu.gameObject.SetActive (true);
	}

	public static void Quit() {
		InGameMenu.gameObject.SetActive (false);
		DeathScreen.gameObject.SetActive (false);
		WinScreen.gameObject.SetActive (false);
		MainMenu.gameObject.SetActive (true);
		IsPaused = false;
		Score = 0;
		Timer.Reset ();
		MainMenu.Reset ();
	}

	/// <summary>
	/// Setting IsPaused stops timer, player, pickups and background, which all check it in Update.
	/// </summary>
	public static void Die() {
		IsPaused = true;
		IsDead = true;
		DeathScreen.gameObject.SetActive (true);
	}

	/// <summary>
	/// Win does not pause; GameTimer checks HasWon on its own to stop counting.
	/// </summary>
	public static void Win() {
		WinScreen.gameObject.SetActive (true);
		HasWon = true;
	}

	public static void IncreaseDifficulty () {
		EnemySpawner.IncreaseDifficulty ();
	}

	public static void ShakeScreen() {
		ScreenShaker.MinorShake (0.3f);
	}
}
