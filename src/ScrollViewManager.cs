/*
 * Fills the home scroll list according to GameManager.GameStatusPlay. Statuses 0 and 2 show folder
 * tiles when there is more than one folder, or else the images of the single folder directly.
 * Status 1 turns every unfinished save record into a LoadObject and shows those as tiles. Each
 * fill clears the old tiles, instantiates prefabs under the content transform, and sizes the
 * content at 225 units for every row of three tiles. LoadObject is a read-only holder for one
 * saved game's category, image, progress text, piece count and rotation.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ScrollViewManager : MonoBehaviour {
	public static ScrollViewManager instance;
	public GameObject scrollViewImageItemPrefab;
	public GameObject scrollViewFolderItemPrefab;
	public GameObject GameDataManager;
	public List<LoadObject> Datos;
	
	public RectTransform scrollViewContentTransform;

	public int token;
	void Awake() {
		instance = this;
	}
	void Start () {
		GameDataManager = GameObject.Find ("GameManager");
        // Hides the back button until a folder tile is clicked.
        GameManager.showback = false;
		ShowHomeContent ();
	}

	internal void ShowHomeContent()
    {
       
        switch (GameManager.GameStatusPlay)
        {
            case 0:
                // With a single folder the folder level is skipped. foldersInfo must then hold at
                // least one entry, since index 0 is read.
                if (PuzzleImagesData.instance.foldersInfo.Length > 1)
                {
                    ClearScrollList();
                    PopulateScrollListWithFolders();
                }
                else    
                {
                    ClearScrollList();
                    string folderPath = PuzzleImagesData.instance.foldersInfo[0].folderName;
                    GameManager.currentFolderName = folderPath;
                    PopulateScrollListWithImagesInFolder(folderPath + "/",0);
                }
                break;
            case 1:
                string[] parts;
                float percent = 0;
                string progress = string.Empty;
                bool rotate = false;
                // Rebuilt on every call, so saves from an earlier call are not listed twice.
                Datos = new List<LoadObject>();
                    for (int i = 0; i < GameDataManager.GetComponent<GameManager>().saveData.puzzles.Count; i++)
                    {
                        // Skips records whose pieces are all in place. A record with no pieces
                        // also gives zero and is skipped.
                        if ((GameDataManager.GetComponent<GameManager>().saveData.puzzles[i].pieces.Count - GameDataManager.GetComponent<GameManager>().saveData.puzzles[i].CorrectPlace()) != 0)
                        {
                        Debug.Log(GameDataManager.GetComponent<GameManager>().saveData.puzzles[i].name);
                        // Record names have the form folder_image_rows_columns, with an optional
                        // _rot, so five parts mean the puzzle is rotated. parts[0] and parts[1]
                        // give the folder and the image.
                        parts = GameDataManager.GetComponent<GameManager>().saveData.puzzles[i].name.Split('_');
                        if (parts.Length == 5)
                        { rotate = true; }
                        else { rotate = false; }
                        if (GameDataManager.GetComponent<GameManager>().saveData.puzzles[i].CorrectPlace() == 0)
                        { progress = "00%";}
                        else
                        {
                            // Progress is the number of correctly placed pieces divided by the
                            // total, as a percentage.
                            percent = (float)GameDataManager.GetComponent<GameManager>().saveData.puzzles[i].CorrectPlace() / GameDataManager.GetComponent<GameManager>().saveData.puzzles[i].pieces.Count * 100f;
                            // The percentage text is cut to two characters. For example, 7 of 91
                            // gives 7.69, which is padded to 07.69 and shown as 07%; 20 of 35
                            // gives 57.14, shown as 57%. Finished puzzles never reach this point,
                            // so 100 is not shown.
                            if (percent < 10.0f)
                            { progress = ("0" + percent).Substring(0, 2) + "%"; }
                            else
                            { progress = (percent + "").Substring(0, 2) + "%"; }
                        }
                           
                            Datos.Add(new LoadObject(parts[0], parts[1], progress, GameDataManager.GetComponent<GameManager>().saveData.puzzles[i].pieces.Count, rotate));
                        }                            
                    }
                ClearScrollList();
                Debug.Log(Datos.Count);
                
                LoadSaveGamesInHome(Datos);
                break;
            case 2:
                if (PuzzleImagesData.instance.foldersInfo.Length > 1)
                {
                    ClearScrollList();
                    PopulateScrollListWithFolders();
                }
                else
                {
                    ClearScrollList();
                    string folderPath = PuzzleImagesData.instance.foldersInfo[0].folderName;
                    GameManager.currentFolderName = folderPath;
                    PopulateScrollListWithImagesInFolder(folderPath + "/", 0);
                }
                break;
        }

    }

    #region FOLDERS
    /// <summary>
    /// Adds one tile per folder, each told its position in foldersInfo.
    /// </summary>
    void PopulateScrollListWithFolders () {
		for (int i = 0; i < PuzzleImagesData.instance.foldersInfo.Length; i++) {
			GameObject item = Instantiate (scrollViewFolderItemPrefab, Vector3.zero, Quaternion.identity);
			item.transform.SetParent (scrollViewContentTransform);
			item.transform.localScale = Vector3.one;
			item.GetComponent<ScrollViewFolderItem> ().ApplySettings (PuzzleImagesData.instance.foldersInfo [i], i);
		}

		// Computes rows of three. For example, 7 folders give 7/3+1 = 3 rows, and 6 folders give
		// 6/3+1-1 = 2 rows. The content's bottom offset is then -225 per row.
		int visMult = PuzzleImagesData.instance.foldersInfo.Length / 3 + 1;
		if (PuzzleImagesData.instance.foldersInfo.Length % 3 == 0) {
			visMult--;
		}
		scrollViewContentTransform.offsetMin = new Vector2 (0, -225 * visMult);
	}
    #endregion

    #region NORMAL
    /// <summary>
    /// Lists images named 1, 2, 3 and so on in the folder until the first number that fails to
    /// load, so a gap in the numbering ends the list.
    /// </summary>
    public void PopulateScrollListWithImagesInFolder (string folderPath, int fIndex) {
        int cont = 0;
		// cont grows in step with i, so the loop condition always holds and only the break ends
		// the loop. cont finishes equal to the number of images found.
		for (int i = 0; i <= cont; cont++, i++) {
			if (Resources.Load (folderPath + (i + 1).ToString()) == null) {
				break;
			}

            GameObject item = Instantiate (scrollViewImageItemPrefab, Vector3.zero, Quaternion.identity);
			item.transform.SetParent (scrollViewContentTransform);
			item.transform.localScale = Vector3.one;
           
            // New-puzzle tiles get empty progress, zero pieces, no category and no rotation.
            item.GetComponent<PrefabComponent>().GetPrefabComponents(folderPath, (i + 1).ToString(),string.Empty, 0, string.Empty, false);
        }
		// Records how many images the folder holds.
		GameManager.NImage = cont;

		int visMult = cont / 3 + 1;
		if (cont % 3 == 0) {
			visMult--;
		}
		scrollViewContentTransform.offsetMin = new Vector2 (0, -225 * visMult);
	}

	/// <summary>
	/// Adds one tile per saved game. counter ends equal to savedGames.Count and sets the content
	/// height by the same rows-of-three rule.
	/// </summary>
	public void LoadSaveGamesInHome(List<LoadObject> savedGames)
    {
		int counter = 0;
		
		for (int i = 0; i < savedGames.Count; i++)
        {
			GameObject item = Instantiate(scrollViewImageItemPrefab, Vector3.zero, Quaternion.identity);
			item.transform.SetParent(scrollViewContentTransform);
			item.transform.localScale = Vector3.one;
			item.GetComponent<PrefabComponent>().GetPrefabComponents(savedGames[i].GetnameCategoria() + "/", savedGames[i].GetnameImagen(), savedGames[i].GetProgreso(), savedGames[i].GetFichas(), savedGames[i].GetnameCategoria(), savedGames[i].GetRotar());
			counter++;
		}

		int visMult = counter / 3 + 1;
		if (counter % 3 == 0)
		{
			visMult--;
		}
		scrollViewContentTransform.offsetMin = new Vector2(0, -225 * visMult);
	}
	#endregion

	public void OnFolderClicked(string folderName, int ind){
		// The folder's name becomes the menu title.
		MainMenu.instance.titleText.text = folderName;

		ClearScrollList ();
		PopulateScrollListWithImagesInFolder(folderName + "/", ind);
	}

	/// <summary>
	/// Destroy takes effect only at the end of the frame, so childCount stays fixed during the loop
	/// and every child is visited. Tiles added in the same frame sit alongside the old ones until
	/// then.
	/// </summary>
	void ClearScrollList(){
		for (int i = 0; i < scrollViewContentTransform.childCount; i++) {
			Destroy (scrollViewContentTransform.GetChild (i).gameObject);
		}
	}
}

public class LoadObject
{
    private string nameCategoria;
    private string nameImagen;
    private string prog;
	private int Fichas;
     private bool Rotar;

    public LoadObject(string category, string image, string progress, int pieces, bool rotate)
    {
        nameCategoria = category;
        nameImagen = image;
        prog = progress;
		Fichas = pieces;
		Rotar = rotate;
    }

	public bool GetRotar()
    { return Rotar; }

	public int GetFichas()
	{ return Fichas; }
    public string GetProgreso()
    { return prog; }

    public string GetnameImagen()
    { return nameImagen; }

    public string GetnameCategoria()
    { return nameCategoria; }
}
