/*
 * Pressing A saves a PNG of the screen as Screenshot/ followed by Name and .png.
 */
using UnityEngine;

public class ScreenshotScript : MonoBehaviour {
	public string Name="Screenshot";
	void Start () {
	}
	void Update () {
		if(Input.GetKeyDown(KeyCode.A)){
				string filename = "Screenshot/"+Name+ ".png";
					Application.CaptureScreenshot(filename);

		}

	}
}
