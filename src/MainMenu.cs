/*
 * Awake registers the menu with GameState and hides the in-game objects. Start lays out the panel
 * and hides the menu until other code activates it. While shown, it draws either the three buttons
 * or the how-to-play text, as chosen by _isShowingHowToPlay. New Game turns the in-game objects on
 * and resets GameState's death and win flags and the player's health. The public Reset destroys
 * spawned objects by tag and hides the in-game objects again.
 */
using UnityEngine;

/// <summary>
/// The game's main menu for launching the game, accessing help, and quitting.
/// </summary>
public class MainMenu : MonoBehaviour
{
    private Rect _rectBackground;
    private Rect _rectTitle;
    private Rect _rectStart;
    private Rect _rectHelp;
    private Rect _rectQuit;
    private Rect _rectHelpText;

    private int _titleFontSize;
    private int _fontSize;

    public GameObject[] InGameAssets;

    private bool _isShowingHowToPlay;

    private void Awake ()
    {
        GameState.MainMenu = this;

        foreach (GameObject obj in InGameAssets)
        {
            obj.SetActive (false);
        }
    }

    private void OnEnable ()
    {
    }

    private void Start ()
    {
        _fontSize = GUIState.Skin.label.fontSize;
        _titleFontSize = _fontSize * 5;

        float x = Screen.width / 8;
        float y = Screen.height / 8;

        _rectBackground = new Rect (x, y, Screen.width * 3 / 4, Screen.height * 3 / 4);
        _rectTitle = new Rect (x, y, _rectBackground.width, _titleFontSize * 1.2f);

        float buttonWidth = _fontSize * 20;
        float buttonHeight = _fontSize * 2;

        x = Screen.width / 2 - _fontSize * 10;
        // This leaves room for three buttons, two one-font gaps and four more font sizes of
        // margin. On a screen 600 high with font size 24, the panel bottom is 525 and buttons are
        // 48 high, so y is 237 and Quit ends at 429.
        y = _rectBackground.y + _rectBackground.height - buttonHeight * 3 - _fontSize * 6;

        _rectStart = new Rect (x, y, buttonWidth, buttonHeight);
        _rectHelp = new Rect (x, _rectStart.y + _rectStart.height + _fontSize, buttonWidth, buttonHeight);
        _rectQuit = new Rect (x, _rectHelp.y + _rectHelp.height + _fontSize, buttonWidth, buttonHeight);

        _rectHelpText = new Rect (_rectBackground.x + _fontSize, _rectTitle.y + _rectTitle.height + _fontSize, _rectBackground.width - _fontSize * 2, _fontSize * 10);

        gameObject.SetActive (false);
    }

    private void Update ()
    {
        if (_isShowingHowToPlay)
        {
            // Escape and Fire1 are accepted here as well, so any of these inputs returns to the
            // buttons.
            if (Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.Escape) || Input.GetButtonDown ("Fire1"))
            {
                _isShowingHowToPlay = false;
            }
        }
    }

    private void OnGUI ()
    {
        GUI.skin = GUIState.Skin;

        GUI.Box (_rectBackground, string.Empty);
        
        GUI.skin.label.fontSize = _titleFontSize;
        GUI.Label (_rectTitle, "Taxi Chase");

        GUI.skin.label.fontSize = _fontSize;

        // The help text and the buttons are never drawn together, so no button can be clicked
        // while help is showing.
        if (_isShowingHowToPlay)
        {
            GUI.Label (_rectHelpText, 
                "Move with WASD or the arrow keys\n" +
                "Fire with the space bar or mouse click\n\n" +
                "Avoid the pedestrians!\n\n" +
                "Fight your way past the police and the kamikaze enemies to victory!");
        }
        else
        {
            if (GUI.Button (_rectStart, "New Game"))
            {
                NewGame ();
            }

            if (GUI.Button (_rectHelp, "How To Play"))
            {
                HowToPlay ();
            }

            if (GUI.Button (_rectQuit, "Quit Game"))
            {
                QuitGame ();
            }
        }
    }

    private void NewGame ()
    {
        foreach (GameObject obj in InGameAssets)
        {
            obj.SetActive (true);
        }

        GameState.IsDead = false;
        GameState.HasWon = false;
        GameState.Player.CurrentHealth = GameState.Player.MaxHealth;

        // Deactivating the menu also stops its OnGUI drawing.
        gameObject.SetActive (false);
    }

    private void HowToPlay ()
    {
        _isShowingHowToPlay = true;
    }

    private void QuitGame()
    {
        Application.Quit();
    }

    public void Reset ()
    {
        // Delete all backgrounds, enemies, bullets, etc.
        DestroyAllWithTag ("Background");
        DestroyAllWithTag ("Enemy");
        DestroyAllWithTag ("EnemyBullet");
        DestroyAllWithTag ("Bullet");
        DestroyAllWithTag ("HealthPickup");

        foreach (GameObject obj in InGameAssets)
        {
            obj.SetActive (false);
        }
    }

    private void DestroyAllWithTag (string in_tag)
    {
        // FindGameObjectsWithTag returns only active objects, and Destroy takes effect at the end
        // of the frame.
        GameObject[] objects = GameObject.FindGameObjectsWithTag (in_tag);

        foreach (GameObject obj in objects)
        {
            Destroy (obj);
        }
    }
}
