using UnityEngine;
/// <summary>
/// Fills a puzzle list entry from saved data. Only mode 1 passes all six values, for loading a
/// saved puzzle.
/// </summary>
public class PrefabComponent : MonoBehaviour {
	public GameObject PrefabMain;
	public GameObject Manager;
	void Start () {
		// Found by name, so Show needs an object called "Main Menu Screen" in the scene.
		Manager = GameObject.Find ("Main Menu Screen");
	}
	public void GetprefabComponnts(string a,string b,string c,int d,string e,bool f){
		switch (GameManager.GameStatusPlay) {
			case 0:
				PrefabMain.GetComponent<ScrollViewImageItem> ().ApplySettings (a,b);
				break;
			case 1:
				PrefabMain.GetComponent<ScrollViewImageItem> ().ApplySettingsLoad(a,b,c,d,e,f);
				break;
			case 2:
				PrefabMain.GetComponent<ScrollViewImageItem> ().ApplySettings (a,b);
				break;
		}
	}
	public void Show()
	{
		Manager.GetComponent<MainMenu> ().ShowSizeSelectionPanel ();
	}
}
