/*
 * Runs a two-page how-to screen that hides the start menu, fills its texts in the saved language
 * and starts a looping demo coroutine for page 0. The arrow buttons stop every running demo,
 * change the page and start the new page's demo. Demo handles are kept in SetPageCoroutine, whose
 * length of 2 from Start also serves as the page count for the label, the wrap-around and the
 * arrows, so Start must run before any button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HowToScript : MonoBehaviour {
	public TitleScript LinkTitleScript;
	public GameObject HowToRootObj;
	public GameObject StartMenuObj;

	public GameObject[] HowToObj;
	public int Language;
	public GameObject YubiImageRoot;
	public GameObject[] YubiImage;
	public GameObject YubiImageRoot1;
	public GameObject[] YubiImage1;
	public Text[] HowToText;
	public string[] HowToTextJ;
	public string[] HowToTextE;
	/// <summary>
	/// Running demo coroutine per page, indexed by page number.
	/// </summary>
	Coroutine[] SetPageCoroutine;
	public int PageNum;
	public Text PageText;
	public GameObject LeftButtonObj;
	public GameObject RightButtonObj;
	public RectTransform[] YubiPos;
	public GameObject KeyImageObj;
	public RectTransform[] KeyPos;
	public GameObject[] BGImageObj;
	public GameObject UseItemImageObj;
	public GameObject UseDoorObj;
	// Use this for initialization
	void Start () {
		HowToRootObj.SetActive(false);
		SetPageCoroutine=new Coroutine[2];
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void PushHowToButton(){
		PageNum=0;
		LinkTitleScript.PlaySound(0,1f);
		SetLanguage();
		HowToRootObj.SetActive(true);
		StartMenuObj.SetActive(false);
		SetPage();
		SetPageText();
		SetPageCoroutine[0]=StartCoroutine(CoSetPage0());
	}

	/// <summary>
	/// Page 0 demo: swaps the two finger images every 0.4 seconds, a full cycle each 0.8 seconds,
	/// until stopped.
	/// </summary>
	IEnumerator CoSetPage0(){
		BGImageObj[0].SetActive(true);
		BGImageObj[1].SetActive(false);
		YubiImage[0].SetActive(true);
		YubiImage[1].SetActive(false);
		while(true){
			yield return new WaitForSeconds(0.4f);
			YubiImage[0].SetActive(false);
			YubiImage[1].SetActive(true);

			yield return new WaitForSeconds(0.4f);
			YubiImage[0].SetActive(true);
			YubiImage[1].SetActive(false);
		}
	}

	/// <summary>
	/// Page 1 demo, repeated until stopped. Each pass first snaps the finger to YubiPos[0] and the
	/// key to KeyPos[2] at scale 1, so it always starts from the same state. The timed steps
	/// (moves, taps, key zoom and pauses) add up to about 9.1 seconds per pass.
	/// </summary>
	IEnumerator CoSetPage1(){
		while(true){
			BGImageObj[0].SetActive(false);
			BGImageObj[1].SetActive(true);

			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);
			UseItemImageObj.SetActive(false);
			UseDoorObj.SetActive(false);
			KeyImageObj.SetActive(true);
			YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition=YubiPos[0].anchoredPosition;
			KeyImageObj.GetComponent<RectTransform>().anchoredPosition=KeyPos[2].anchoredPosition;
			KeyImageObj.GetComponent<RectTransform>().localScale=new Vector3(1f,1f,1f);

			float Timer=1.2f;
			float t=0;
			float p=0;
			Vector2 orip=YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
			// Each move reads its start once and lerps by p = t/Timer. Mathf.Lerp clamps p to 1,
			// so the last frame lands on the target even when t overshoots. yield return 0 waits
			// one frame.
			while(t<Timer){
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos=YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				pos.x=Mathf.Lerp(orip.x,YubiPos[1].anchoredPosition.x,p);
				pos.y=Mathf.Lerp(orip.y,YubiPos[1].anchoredPosition.y,p);
				YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition=pos;
				yield return 0;
			}
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(false);
			YubiImage1[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);

			Timer=0.5f;
			t=0;
			p=0;
			orip=KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
			while(t<Timer){
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos=KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
				pos.x=Mathf.Lerp(orip.x,KeyPos[0].anchoredPosition.x,p);
				pos.y=Mathf.Lerp(orip.y,KeyPos[0].anchoredPosition.y,p);
				KeyImageObj.GetComponent<RectTransform>().anchoredPosition=pos;
				Vector3 sc=KeyImageObj.GetComponent<RectTransform>().localScale;
				// Scale grows from 1 toward 3 on the way to KeyPos[0], and the next step shrinks
				// it back toward 1.
				sc.x=1f+p*2f;
				sc.y=1f+p*2f;
				KeyImageObj.GetComponent<RectTransform>().localScale=sc;
				yield return 0;
			}
			yield return new WaitForSeconds(0.5f);

			Timer=1f;
			t=0;
			p=0;
			orip=KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
			while(t<Timer){
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos=KeyImageObj.GetComponent<RectTransform>().anchoredPosition;
				pos.x=Mathf.Lerp(orip.x,KeyPos[1].anchoredPosition.x,p);
				pos.y=Mathf.Lerp(orip.y,KeyPos[1].anchoredPosition.y,p);
				KeyImageObj.GetComponent<RectTransform>().anchoredPosition=pos;
				Vector3 sc=KeyImageObj.GetComponent<RectTransform>().localScale;
				sc.x=3f-p*2f;
				sc.y=3f-p*2f;
				KeyImageObj.GetComponent<RectTransform>().localScale=sc;
				yield return 0;
			}
			yield return new WaitForSeconds(0.5f);
			Timer=1f;
			t=0;
			p=0;
			orip=YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
			while(t<Timer){
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos=YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				pos.x=Mathf.Lerp(orip.x,YubiPos[2].anchoredPosition.x,p);
				pos.y=Mathf.Lerp(orip.y,YubiPos[2].anchoredPosition.y,p);
				YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition=pos;
				yield return 0;
			}
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(false);
			YubiImage1[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);
			// The item image appears after the second tap; after the third, the item and key hide
			// and the door shows.
			UseItemImageObj.SetActive(true);

			Timer=1f;
			t=0;
			p=0;
			orip=YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
			while(t<Timer){
				t+=Time.deltaTime;
				p=t/Timer;
				Vector2 pos=YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition;
				pos.x=Mathf.Lerp(orip.x,YubiPos[3].anchoredPosition.x,p);
				pos.y=Mathf.Lerp(orip.y,YubiPos[3].anchoredPosition.y,p);
				YubiImageRoot1.GetComponent<RectTransform>().anchoredPosition=pos;
				yield return 0;
			}
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(false);
			YubiImage1[1].SetActive(true);
			yield return new WaitForSeconds(0.4f);
			YubiImage1[0].SetActive(true);
			YubiImage1[1].SetActive(false);
			UseItemImageObj.SetActive(false);
			KeyImageObj.SetActive(false);
			UseDoorObj.SetActive(true);

			yield return new WaitForSeconds(1f);
		}
	}
	
	/// <summary>
	/// Reads the saved language, 0 by default. 0 selects HowToTextJ and 1 selects HowToTextE, while
	/// any other value leaves the texts unchanged. Both arrays need at least as many entries as
	/// HowToText.
	/// </summary>
	private void SetLanguage(){
		Language=PlayerPrefs.GetInt("Language",0);
		for(int i=0;i<HowToText.Length;i++){
			if(Language==0){
				HowToText[i].text=HowToTextJ[i];
			}else if(Language==1){
				HowToText[i].text=HowToTextE[i];
			}
		}
	}
	public void PushCloseButton(){
		LinkTitleScript.PlaySound(0,1f);
		HowToRootObj.SetActive(false);
		StartMenuObj.SetActive(true);
		StopPageAnim();
	}
	/// <summary>
	/// Stopping all demos first keeps two page animations from running at once. The page clamps at
	/// 0, and only landing on page 0 starts a demo.
	/// </summary>
	public void PushLeftButton(){
		LinkTitleScript.PlaySound(0,1f);
		StopPageAnim();
		PageNum--;
		if(PageNum==-1){
			PageNum=0;
		}
		if(PageNum==0){
			SetPageCoroutine[0]=StartCoroutine(CoSetPage0());
		}
		SetPageText();
		SetPage();
	}
	/// <summary>
	/// Past the last page the index wraps: with two pages, 1 becomes 2 and then 0. Only landing on
	/// page 1 starts a demo here.
	/// </summary>
	public void PushRightButton(){
		LinkTitleScript.PlaySound(0,1f);
		StopPageAnim();
		PageNum++;
		if(PageNum==SetPageCoroutine.Length){
			PageNum=0;
		}
		if(PageNum==1){
			SetPageCoroutine[1]=StartCoroutine(CoSetPage1());
		}else if(PageNum==2){
		}
		SetPageText();
		SetPage();
	}
	/// <summary>
	/// Slots never started are null and skipped.
	/// </summary>
	private void StopPageAnim(){
		for(int i=0;i<SetPageCoroutine.Length;i++){
			if(SetPageCoroutine[i]!=null){
				StopCoroutine(SetPageCoroutine[i]);
			}
		}
	}
	private void SetPageText(){
		int n=PageNum+1;
		PageText.text=n.ToString() + "/" + SetPageCoroutine.Length;
	}
	/// <summary>
	/// The checks run in order, so the last-page case overrides the middle one. With two pages,
	/// page 0 shows only Right and page 1 shows only Left.
	/// </summary>
	private void SetPage(){
		if(PageNum==0){
			LeftButtonObj.SetActive(false);
			RightButtonObj.SetActive(true);
		}
		if(PageNum>0){
			LeftButtonObj.SetActive(true);
			RightButtonObj.SetActive(true);

		}
		if(PageNum==SetPageCoroutine.Length-1){
			LeftButtonObj.SetActive(true);
			RightButtonObj.SetActive(false);

		}
	}
}
