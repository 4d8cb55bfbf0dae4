/*
 * Holds the shared GUISkin that the overlay, labels and screens draw with.
 */
using UnityEngine;

public static class GUIState {

	public static GUISkin Skin;
}
