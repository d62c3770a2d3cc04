using UnityEngine;
using UnityEngine.UI;

public class ItemBox : MonoBehaviour {
	/// <summary>
	/// Indexed by item number: 1 while the item is held, 0 otherwise. Sized to ItemSprite.
	/// </summary>
	public int[] ItemFlag;
	/// <summary>
	/// Indexed by slot: the item number shown in that slot, 0 for an empty slot.
	/// </summary>
	public int[] BoxItemNum;
	/// <summary>
	/// The slots, each with an "ItemImage" child holding an Image.
	/// </summary>
	public GameObject[] ItemBoxObj;
	/// <summary>
	/// Indexed by item number: the action number that picks the item up, 0 when no action gives
	/// it (the gacha prizes).
	/// </summary>
	public int[] GetItemNum;
	public Sprite[] ItemSprite;
	/// <summary>
	/// The milk-pack item's image for 0 to 4 selected packs.
	/// </summary>
	public Sprite[] AppleItemSprite;
	public bool isItemBoxSelect;

	// Use this for initialization
	void Start () {
		ItemFlag = new int[ItemSprite.Length];
		BoxItemNum = new int[ItemBoxObj.Length];

		// Kept like ChangeRoom's NazoFlag: ResetData 1 clears the box, anything else resumes it,
		// a zero main key falling back to its Bak copy.
		int ResetData = PlayerPrefs.GetInt("ResetData", 0);
		for(int i=0;i<ItemFlag.Length;i++){
			if(ResetData == 1){
				SaveInt("ItemFlag", i, 0);
			}
			ItemFlag[i] = LoadInt("ItemFlag", i);
		}
		for(int i=0;i<BoxItemNum.Length;i++){
			if(ResetData == 1){
				SaveInt("BoxItemNum", i, 0);
			}
			BoxItemNum[i] = LoadInt("BoxItemNum", i);
			SetSlotImage(i);
		}
	}

	int LoadInt(string key, int i){
		int n = PlayerPrefs.GetInt(key + i, 0);
		if(n == 0){
			n = PlayerPrefs.GetInt(key + "Bak" + i, 0);
		}
		return n;
	}

	void SaveInt(string key, int i, int n){
		PlayerPrefs.SetInt(key + i, n);
		PlayerPrefs.SetInt(key + "Bak" + i, n);
	}

	void SetSlotImage(int slot){
		GameObject image = ItemBoxObj[slot].transform.Find("ItemImage").gameObject;
		image.SetActive(BoxItemNum[slot] != 0);
		image.GetComponent<Image>().sprite = ItemSprite[BoxItemNum[slot]];
	}

	/// <summary>
	/// True when action num picks up an item.
	/// </summary>
	public bool CheckGetItem(int num){
		for(int i=1;i<GetItemNum.Length;i++){
			if(GetItemNum[i] == num){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True while at least one slot is free.
	/// </summary>
	public bool CheckItemBoxEmpty(){
		for(int i=0;i<BoxItemNum.Length;i++){
			if(BoxItemNum[i] == 0){
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Puts the item that action num picks up into the box.
	/// </summary>
	public void StartGetItem(int num){
		for(int i=1;i<GetItemNum.Length;i++){
			if(GetItemNum[i] == num){
				GetItem(i);
			}
		}
	}

	/// <summary>
	/// Puts the item in the first free slot and shows its sprite; with no free slot nothing
	/// changes.
	/// </summary>
	public void GetItem(int item){
		for(int i=0;i<BoxItemNum.Length;i++){
			if(BoxItemNum[i] == 0){
				BoxItemNum[i] = item;
				SaveInt("BoxItemNum", i, item);
				ItemFlag[item] = 1;
				SaveInt("ItemFlag", item, 1);
				SetSlotImage(i);
				return;
			}
		}
	}

	/// <summary>
	/// Takes the item out and frees its slot; the other slots keep their places.
	/// </summary>
	public void DelItemBox(int item){
		ItemFlag[item] = 0;
		SaveInt("ItemFlag", item, 0);
		for(int i=0;i<BoxItemNum.Length;i++){
			if(BoxItemNum[i] == item){
				BoxItemNum[i] = 0;
				SaveInt("BoxItemNum", i, 0);
				SetSlotImage(i);
			}
		}
	}
}
