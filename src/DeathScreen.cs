/*
 * Shows a full-screen game-over overlay with the final score and play time, and a button back to
 * the main menu. Awake registers the instance in GameState. Start computes the layout and then
 * hides the object, so it appears only after other code activates it. While shown, it shakes the
 * screen every frame.
 */
using UnityEngine;

public class DeathScreen : MonoBehaviour
{
    public Texture2D TransparentBlack;
    
    private Rect _rectFullScreen;
    private Rect _rectTitle;
    private Rect _rectDescription;
    private Rect _rectButton;

    private int _fontSize;
    private int _titleFontSize;

    private void Awake ()
    {
        GameState.DeathScreen = this;
    }

    private void Start ()
    {
        _fontSize = GUIState.Skin.label.fontSize;
        _titleFontSize = _fontSize * 5;

        _rectFullScreen = new Rect (0, 0, Screen.width, Screen.height);
        _rectTitle = new Rect (0, 0, Screen.width, Screen.height / 4);
        // The description sits directly under the top-quarter title and is ten font lines tall;
        // the button sits directly under the description.
        _rectDescription = new Rect (Screen.width / 4, _rectTitle.y + _rectTitle.height, Screen.width / 2, _fontSize * 10);
        _rectButton = new Rect (Screen.width / 4, _rectDescription.y + _rectDescription.height, Screen.width / 2, _fontSize * 3);
        
        gameObject.SetActive (false);
    }

    private void Update ()
    {
        GameState.ShakeScreen();
    }

    private void OnGUI ()
    {
        GUI.skin = GUIState.Skin;

        GUI.DrawTexture (_rectFullScreen, TransparentBlack);

        // The shared skin's label size is raised for the title and then restored before the
        // description is drawn.
        GUI.skin.label.fontSize = _titleFontSize;
        GUI.Label (_rectTitle, "Game Over");

        GUI.skin.label.fontSize = _fontSize;
        GUI.Label (_rectDescription, "Sad to say, you're dead.\n\nFinal Score: " + GameState.Score + "\nPlay Time: " + GameState.Timer.TimeString);
        
        if (GUI.Button (_rectButton, "Return to Main Menu"))
        {
            Camera.main.GetComponent<AudioSource>().Play();

            GameState.Quit ();
        }
    }
}
