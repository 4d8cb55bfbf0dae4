/*
 * Registers itself with GameState in Awake, lays out a centered half-screen panel in Start, and
 * then hides itself until the pause code activates it. Resume and the Space or Return keys all go
 * through GameState.HandleEscapeKey. Help goes to GameState.ShowHelp and Quit goes to
 * GameState.Quit.
 */
using UnityEngine;

/// <summary>
/// Displays a menu which shows when the player pauses the game.
/// </summary>
public class InGameMenu : MonoBehaviour
{
    private Rect _rectBackground;
    private Rect _rectTitle;

    private int _titleFontSize;
    private int _fontSize;

    private Rect[] _rectOptions;
    private string[] _options = new string[3] { "Resume", "Help", "Quit" };

    private void Awake ()
    {
        GameState.InGameMenu = this;
    }

    private void Start ()
    {
        _fontSize = GUIState.Skin.label.fontSize;
        _titleFontSize = _fontSize * 3;

        // Screen.width / 4 is integer division done before conversion to float, so a width of 1001
        // gives 250.
        float x = Screen.width / 4;
        float y = Screen.height / 4;

        _rectBackground = new Rect (x, y, Screen.width / 2, Screen.height / 2);
        _rectTitle = new Rect (x, y, Screen.width / 2, Screen.height / 6);

        _rectOptions = new Rect[3];
        // Each option is two thirds of the title's height and sits directly below the one before
        // it. At a screen height of 600 the title is 100 high and each option is about 66.7.
        _rectOptions [0] = new Rect (_rectTitle.x, _rectTitle.y + _rectTitle.height, _rectTitle.width, _rectTitle.height / 1.5f);
        _rectOptions [1] = new Rect (_rectOptions [0].x, _rectOptions [0].y + _rectOptions [0].height, _rectOptions [0].width, _rectOptions [0].height);
        _rectOptions [2] = new Rect (_rectOptions [1].x, _rectOptions [1].y + _rectOptions [1].height, _rectOptions [1].width, _rectOptions [1].height);

        gameObject.SetActive (false);
    }

    private void Update ()
    {
        if (Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown (KeyCode.Return))
        {
            GameState.HandleEscapeKey ();
        }
    }

    private void OnGUI ()
    {
        GUI.skin = GUIState.Skin;

        GUI.Box (_rectBackground, string.Empty);
        
        GUI.skin.label.fontSize = _titleFontSize;
        GUI.Label (_rectTitle, "Taxi Chase");

        GUI.skin.label.fontSize = _fontSize;
        
        if (GUI.Button (_rectOptions[0], _options[0]))
        {
            GameState.HandleEscapeKey ();
        }

        if (GUI.Button (_rectOptions[1], _options[1]))
        {
            GameState.ShowHelp ();
        }

        if (GUI.Button (_rectOptions[2], _options[2]))
        {
            GameState.Quit ();
        }
    }
}
