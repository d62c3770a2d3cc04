/*
 * Shows or hides the end panel by setting its active state.
 */
using UnityEngine;

public class EndPanelScript : MonoBehaviour {
	public GameObject EndPanelObj;

	public void OpenEndPanel(){
		EndPanelObj.SetActive(true);
	}

	public void CloseEndPanel(){
		EndPanelObj.SetActive(false);
	}
}
