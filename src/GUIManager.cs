using UnityEngine;

/// <summary>
/// A simple singleton which just provides access to the game scene's gui skin.
/// </summary>
public class GUIManager : MonoBehaviour
{
    public GUISkin Skin;

    private void Awake ()
    {
        // Sets the base font to 1/25 of the screen height, e.g. 43 px at 1080. The menus read this
        // in their Start, so Awake must run first.
        Skin.label.fontSize = Screen.height / 25;

        GUIState.Skin = Skin;
    }

    private void Start ()
    {
    }
}
