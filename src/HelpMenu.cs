using UnityEngine;

/// <summary>
/// Displays the controls and goals of the game while paused.
/// </summary>
public class HelpMenu : MonoBehaviour
{
    private Rect _rectBackground;
    private Rect _rectTitle;
    private Rect _rectText;
    
    private int _fontSize;
    private int _titleFontSize;

    private void Awake ()
    {
        GameState.HelpMenu = this;
    }

    private void Start ()
    {
        // Depends on GUIManager's Awake having already set the shared skin.
        _fontSize = GUIState.Skin.label.fontSize;
        _titleFontSize = _fontSize * 3;

        float x = Screen.width / 4;
        float y = Screen.height / 4;

        _rectBackground = new Rect (x, y, Screen.width / 2, Screen.height / 2);

        _rectTitle = new Rect (x, y, Screen.width / 2, Screen.height / 6);

        _rectText = new Rect (x, y + _rectTitle.height, Screen.width / 2, _rectBackground.height - _rectTitle.height);
        
        // Hidden until the in-game menu opens help.
        gameObject.SetActive (false);
    }

    private void Update ()
    {
        // Any of these inputs goes back to the pause menu; Escape does so through
        // GameState.HandleEscapeKey, so that one press is handled once.
        if (Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown (KeyCode.Return) || Input.GetButtonDown ("Fire1"))
        {
            GameState.ShowInGameMenu ();
        }
    }

    private void OnGUI ()
    {
        GUI.skin = GUIState.Skin;

        GUI.Box (_rectBackground, string.Empty);
        
        GUI.skin.label.fontSize = _titleFontSize;
        GUI.Label (_rectTitle, "Taxi Chase");

        GUI.skin.label.fontSize = _fontSize;
        GUI.Label (_rectText, 
            "Move with WASD or the arrow keys\n" +
            "Fire with the space bar\n\n" +
            "Avoid the pedestrians!\n\n" +
            "Fight your way past the police and the kamikaze enemies to victory!");
    }
}
