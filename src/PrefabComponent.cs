/*
 * Forwards image data to the ScrollViewImageItem on PrefabMain and opens the size selection panel
 * through the MainMenu object found in Start.
 */
using UnityEngine;
public class PrefabComponent : MonoBehaviour {
	public GameObject PrefabMain;
	public GameObject Manager;
	void Start () {
		Manager = GameObject.Find ("Main Menu Screen");
	}
	public void GetPrefabComponents(string folderPath,string imageName,string progress,int pieces,string category,bool rotate){
		// Only status 1 passes saved progress, pieces, category and rotation; any status outside 0
		// to 2 does nothing.
		switch (GameManager.GameStatusPlay) {
			case 0:
				PrefabMain.GetComponent<ScrollViewImageItem> ().ApplySettings (folderPath,imageName);
				break;
			case 1:
				PrefabMain.GetComponent<ScrollViewImageItem> ().ApplySettingsLoad(folderPath,imageName,progress,pieces,category,rotate);
				break;
			case 2:
				PrefabMain.GetComponent<ScrollViewImageItem> ().ApplySettings (folderPath,imageName);
				break;
		}
	}
	public void Show()
	{
		Manager.GetComponent<MainMenu> ().ShowSizeSelectionPanel ();
	}
}
