/*
 * A single folder tile in the scroll list. ApplySettings names the tile, uses the folder's image 1
 * as its thumbnail, and shows the lock unless the folder is free. A click on an unlocked tile
 * makes its folder current and asks ScrollViewManager to list that folder's images; a click on a
 * locked tile goes to ShowInAppPurchasePopup.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollViewFolderItem : MonoBehaviour {
	public GameObject lockImage;
	public RawImage itemImage;
	public Text folderNameText;

	internal string myFolderName = string.Empty;
	[HideInInspector]
	public int index;
	
	void Start () {
	}

	public void OnItemClicked(){
        AudioManager.instance.ButtonSound();
        // The visible lock image alone decides which branch runs.
        if (lockImage.activeSelf == true){
			ShowInAppPurchasePopup();
		}
		else{
            // Shows the back button again, which ScrollViewManager hid at Start.
            GameManager.showback = true;
            GameManager.currentFolderName = myFolderName;
			ScrollViewManager.instance.OnFolderClicked(myFolderName, index);
		}
	}

	void ShowInAppPurchasePopup(){
	}

	internal void ApplySettings(PuzzleFolder folderData, int ind) {
		myFolderName = folderData.folderName;
		folderNameText.text = myFolderName;
		// The thumbnail is loaded from the path folder/1, the folder's first image.
		itemImage.texture = Resources.Load(myFolderName + "/1") as Texture;
		index = ind;
        lockImage.SetActive(!folderData.isFree);
    }
		
}
