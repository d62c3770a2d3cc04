/*
 * An empty component that the Game scene adds and links to GuiManager.
 */
using UnityEngine;

public class ColorChange : MonoBehaviour {
}
