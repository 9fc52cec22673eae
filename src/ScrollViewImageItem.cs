/*
 * A single image tile. It is set up either as a new-puzzle choice by ApplySettings, or as a saved
 * game with progress, piece count, category and rotation by ApplySettingsLoad. A click follows
 * GameManager.GameStatusPlay: statuses 0 and 2 make the image current and open the size panel,
 * while status 1 reopens the saved puzzle through MainMenu.LoadStateGame. CloseImage rebuilds the
 * record's save key and asks GameManager to delete that record.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollViewImageItem : MonoBehaviour {
	public GameObject Manager;
	public bool Rotar;
	public RawImage itemImage; // image
	public int Fichas;

    public GameObject Stars;
    [HideInInspector]
    public int requiredStars;

    public Text Progreso;
	public Text TextTokens;
	public GameObject Tex;
	public GameObject TextFichas;
	public GameObject lockImage;
	public GameObject CloseW;
	public GameObject Mai;

	internal string myImageName = string.Empty;
	public string Categoria = string.Empty;

	void Start () {
        requiredStars = 0;
        // Found by name, so the menu object must be named Main Menu Screen for status 1 clicks to
        // reach LoadStateGame.
        Mai = GameObject.Find("Main Menu Screen");
        Manager = GameObject.Find("GameManager");
    }
    public void OnItemClicked(){
        switch(GameManager.GameStatusPlay)
        {
            case 0:
                requiredStars = 0;
                AudioManager.instance.ButtonSound();
		        GameManager.currentImage = myImageName;
                MainMenu.instance.ShowSizeSelectionPanel ();
                break;
             case 1:
                 AudioManager.instance.ButtonSound();
                 GameManager.currentImage = myImageName;
                 // A saved tile carries its own category, which replaces the current folder before
                 // the puzzle loads.
                 GameManager.currentFolderName = Categoria;
                     Mai.GetComponent<MainMenu>().LoadStateGame(Fichas, Rotar);
                break;
             case 2:
                AudioManager.instance.ButtonSound();
                GameManager.currentImage = myImageName;
                MainMenu.instance.ShowSizeSelectionPanel ();
                break;
        }
	}

	internal void ApplySettings(string folderPath, string imageName){
        requiredStars = 0;
        myImageName = imageName;
		itemImage.texture = Resources.Load (folderPath + imageName) as Texture;

        // requiredStars was just set to 0, so with a star count of zero or more the lock stays
        // hidden.
        lockImage.SetActive (GameManager.instance.saveData.stars < requiredStars);
    }

	internal void ApplySettingsLoad(string folderPath, string imageName, string Prog, int Fich, string Categ, bool Rot){

		Categoria = Categ;
		myImageName = imageName;
		itemImage.texture = Resources.Load (folderPath + imageName) as Texture;

		Tex.SetActive (true);
		Progreso.text = Prog;
		 Rotar = Rot;
		Fichas = Fich;
		CloseW.SetActive (true);
		TextFichas.SetActive (true);





		// Saved tiles display the piece count, such as 35 for a 5×7 puzzle.
		TextTokens.text = "" + Fichas;
        Stars.SetActive(false);
    }
	/// <summary>
	/// Maps a piece count to the rows_columns part of the save key; 35, for example, gives _5_7. An
	/// unknown count gives an empty string, and the key then has no grid part.
	/// </summary>
	public string GetTokens()
	{
		switch(Fichas)
		{
		case 15: return "_3_5";
		case  35: return "_5_7";
		case 45 : return "_5_9";
		case 77: return "_7_11";
		case 91: return "_7_13";
		}
		return "";
	}

	public void CloseImage(){
		Debug.Log (Categoria + "_" + myImageName + GetTokens() + (Rotar? "_rot" : string.Empty));
		// Builds folder_image_rows_columns with an optional _rot, the same form MainMenu uses. A
		// rotated 35-piece tile for image 3 in Animals, for example, deletes Animals_3_5_7_rot.
		Manager.GetComponent<GameManager>().DeleteSave(Categoria + "_" + myImageName + GetTokens() + (Rotar? "_rot" : string.Empty));
	}

}
