/*
 * Enlarges the pressed UI object to scale 1.2 on pointer down while GuiManager's isMove is set,
 * and returns it to 1.0 on click or at the end of a drag, whatever isMove is. The GuiManager is
 * found once, in Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonScript : MonoBehaviour, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerDownHandler, IEventSystemHandler {

	private GuiManager LinkGuiManager;
	// Use this for initialization
	void Start () {
		LinkGuiManager = FindObjectOfType (typeof(GuiManager)) as GuiManager; 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnPointerDown(PointerEventData eventData)
	{
		if(!LinkGuiManager.isMove){return;}
		
		// Scales the object hit by the press raycast, which may be a child rather than this
		// object.
		GameObject go = eventData.pointerPressRaycast.gameObject;
		go.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
	}
	
	public void OnPointerClick(PointerEventData eventData)
	{
		GameObject go = eventData.pointerPressRaycast.gameObject;
		go.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		GameObject go = eventData.pointerPressRaycast.gameObject;
		go.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);

	}
	
	/// <summary>
	/// Empty, but implementing IDragHandler is what lets this object receive OnEndDrag.
	/// </summary>
	public void OnDrag(PointerEventData data)
	{
		
	}
	
	private void SoundButton(GameObject go){
		string name = go.name;
	}
	
}
