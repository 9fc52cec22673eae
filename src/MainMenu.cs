/*
 * Drives the puzzle selection menu. It shows the star or cup score for the current play status,
 * opens and closes the options and size panels, maps the chosen size to a grid of rows by columns,
 * and opens the GamePlay scene with either a new puzzle or a saved one. Everything it prepares for
 * the next scene is stored in GameManager's static fields and on GameManager.instance before the
 * scene loads. The first start or load request after Awake only shows an ad; only a later request
 * actually loads the game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

	public static MainMenu instance;
    /// <summary>
    /// Set to true on Awake. The first start or load request clears it and shows an ad instead of
    /// playing, so the player has to press again.
    /// </summary>
    bool Publicidad = true;
    public GameObject optionsPanel;
	public GameObject sizeSelectionPanel;
	public GameObject ThisButton;
	public Text titleText;
	public GameObject Manager;
	public Dropdown dropDownSize;
	public string[] gridSizes;
	public Toggle rotationToggle;
	public GameObject loadDataPanel;
	public Button optionsButton;
    public Image Icono;
    public Sprite Cup;
    public Sprite GoldStar;
    public Text starText;
    public GameObject Popup;
    public Scrollbar Bar;
    public Toggle soundToggleButton;
	public Toggle bgmToggleButton;

	void Awake(){
        Publicidad = true;
        // Static handle that ScrollViewImageItem and ScrollViewManager use to reach this menu.
        // Whichever menu ran Awake last is the one stored.
        instance = this;
		// Each press of the options button refreshes the toggles from the current audio state.
		optionsButton.onClick.AddListener(UpdateToggles);
	}
    // Use this for initialization
    void Start() {
        // Popup is replaced by the scene object named AdManager, whatever was assigned in the
        // Inspector.
        Popup = GameObject.Find("AdManager");
        Manager = GameObject.Find("GameManager");
        Input.multiTouchEnabled = false;


        sizeSelectionPanel.SetActive(false);
        optionsPanel.SetActive(false);
        // Resets the grid to 3 by 5, the same grid as dropdown option 0, so starting without
        // touching the dropdown gives 15 pieces.
        GameManager.noOfRows = 3;
        GameManager.noOfColumns = 5;
        Icono.sprite = GetSprite();
        starText.text = GetScoreText();

    }
    // Update is called once per frame
    void Update() {
        // Keeps the back button in step with GameManager.showback every frame, calling SetActive
        // only when the state differs.
        if(ThisButton.activeInHierarchy != GameManager.showback)
        {
            ThisButton.SetActive(GameManager.showback);
        }
    }

    /// <summary>
    /// Status 2 shows the cup count; statuses 0 and 1, and any other value, show the star count.
    /// </summary>
    public string GetScoreText()
    {
       switch(GameManager.GameStatusPlay)
        {
            case 0:
                return GameManager.instance.saveData.stars.ToString();
            case 1:
                return GameManager.instance.saveData.stars.ToString();
            case 2:
                return GameManager.instance.saveData.cups.ToString();           
        }
        return GameManager.instance.saveData.stars.ToString();
    }

    /// <summary>
    /// Matches GetScoreText: status 2 gets the cup sprite and every other status gets the gold
    /// star.
    /// </summary>
    public Sprite GetSprite()
    {
        switch (GameManager.GameStatusPlay)
        {
            case 0:
                return GoldStar;
            case 1:
                return GoldStar;
            case 2:
                return Cup;
        }
        return GoldStar;
        
    }
	/// <summary>
	/// The music toggle shows whether the music AudioSource is currently playing, so a paused track
	/// shows as off.
	/// </summary>
	void UpdateToggles(){
		soundToggleButton.isOn = AudioManager.isSoundOn;
        Debug.Log(AudioManager.instance.audioSource.isPlaying);
		bgmToggleButton.isOn = AudioManager.instance.audioSource.isPlaying;
	}

	public void HomeButtonClicked(){	
        AudioManager.instance.ButtonSound ();
		SceneManager.LoadScene ("IntroMenu");
	}

    public void CategoriaButton()
    {
        AudioManager.instance.ButtonSound();
        SceneManager.LoadScene("MainMenu");
    }

  

    public void OptionsButtonClicked(){
        AudioManager.instance.ButtonSound ();
		optionsPanel.SetActive (true);
	}

    public void ShowAdsClicked()
    {
        Debug.Log("Showads clicked");
        AudioManager.instance.ButtonSound();
        Popup.GetComponent<AdManager>().ShowAdmobAd();
    }

	public void OptionsPanelClosedButtonClicked(){
		optionsPanel.SetActive (false);
	}

	public void ShowSizeSelectionPanel(){
        // Hides the back button while the size panel is open.
        GameManager.showback = false;
		sizeSelectionPanel.SetActive (true);
	}

	public void CloseSizeSelectionPanel(){
        // Under status 1 the back button stays hidden after the panel closes.
        if (GameManager.GameStatusPlay != 1)
        {
            GameManager.showback = true;
        }
		sizeSelectionPanel.SetActive (false);
	}

	/// <summary>
	/// Maps the dropdown index to the grid: 0 gives 3×5 (15 pieces), 1 gives 5×7 (35), 2 gives 5×9
	/// (45), 3 gives 7×11 (77) and 4 gives 7×13 (91). Any other index leaves the grid unchanged.
	/// </summary>
	public void OnSizeSelectionChanged(){
		switch (dropDownSize.value) {
			case 0:
				GameManager.noOfRows = 3;
				GameManager.noOfColumns = 5;
				break;
			case 1:
				GameManager.noOfRows = 5;
				GameManager.noOfColumns = 7;
				break;
			case 2:
				GameManager.noOfRows = 5;
				GameManager.noOfColumns = 9;
				break;
			case 3:
				GameManager.noOfRows = 7;
				GameManager.noOfColumns = 11;
				break;
			case 4:
				GameManager.noOfRows = 7;
				GameManager.noOfColumns = 13;
				break;
		}
	}

    /// <summary>
    /// Reopens a saved puzzle from its piece count and rotation flag. The count must be 15, 35, 45,
    /// 77 or 91. With any other count, the previous rows and columns are kept, but the piece array
    /// still gets the given length.
    /// </summary>
    public void LoadStateGame(int fichas, bool rot)
    {     
         if(Publicidad)
        {
            Publicidad = false;
            Pop();
        }
        else
        {
            CreatePuzzle.rotatePieces = rot;
            GameManager.instance.image = Resources.Load(GameManager.currentFolderName + "/" + GameManager.currentImage) as Texture;
            GameManager.instance.allPieces = new PuzzlePiece[fichas];
            switch (fichas)
            {
                case 15:
                    GameManager.noOfRows = 3;
                    GameManager.noOfColumns = 5;
                    // Tokens holds, as text, the dropdown index that matches this size, from 0 to
                    // 4.
                    GameManager.Tokens = "0";
                    break;
                case 35:
                    GameManager.noOfRows = 5;
                    GameManager.noOfColumns = 7;
                    GameManager.Tokens = "1";
                    break;
                case 45:
                    GameManager.noOfRows = 5;
                    GameManager.noOfColumns = 9;
                    GameManager.Tokens = "2";
                    break;
                case 77:
                    GameManager.noOfRows = 7;
                    GameManager.noOfColumns = 11;
                    GameManager.Tokens = "3";
                    break;
                case 91:
                    GameManager.noOfRows = 7;
                    GameManager.noOfColumns = 13;
                    GameManager.Tokens = "4";
                    break;


            }
            // The save key has the form folder_image_rows_columns, with _rot added when pieces
            // rotate. For example, folder Animals, image 3, a 5×7 grid and rotation give
            // Animals_3_5_7_rot. NewPuzzle and ScrollViewImageItem.CloseImage build the same form,
            // so all three refer to the same record.
            GameManager.currentKey = GameManager.currentFolderName + "_" + GameManager.currentImage + "_" + GameManager.noOfRows + "_" + GameManager.noOfColumns + (rot ? "_rot": string.Empty);
            GameManager.currentPuzzleData = GameManager.instance.saveData.findPuzzle(GameManager.currentKey);
            SceneManager.LoadScene("GamePlay");
        }
    }

    public void Pop()
    {
        Popup.GetComponent<AdManager>().ShowAdmobAd();
    }

	public void StartGamePlayClicked(){
        if (Publicidad)
        {
            Publicidad = false;
            Pop();
        }
        else
        {
            // The rotation toggle is read only on a press made after the ad has been shown.
            CreatePuzzle.rotatePieces = rotationToggle.isOn;
            NewPuzzle();
        }
	}

    /// <summary>
    /// Sets up a fresh puzzle of the current image, size and rotation, and opens it.
    /// </summary>
    public static void NewPuzzle()
    {
        // Loads the image at folder/image from Resources. If nothing is found there, the as-cast
        // leaves image null.
        GameManager.instance.image = Resources.Load(GameManager.currentFolderName + "/" + GameManager.currentImage) as Texture;
        GameManager.instance.allPieces = new PuzzlePiece[GameManager.noOfRows * GameManager.noOfColumns];

        GameManager.currentKey = GameManager.currentFolderName + "_" + GameManager.currentImage + "_" + GameManager.noOfRows + "_" + GameManager.noOfColumns + (CreatePuzzle.rotatePieces ? "_rot" : string.Empty);
        GameManager.currentPuzzleData = GameManager.instance.saveData.findPuzzle(GameManager.currentKey);

        // The new record gets one piece entry per grid cell; a 5×7 grid, for example, gets 35.
        GameManager.currentPuzzleData = new PuzzleSaveData(GameManager.currentKey);
        GameManager.currentPuzzleData.addNewPieces(GameManager.noOfRows * GameManager.noOfColumns);
        // Any stored record with the same key is removed. Under status 2 the new record is not
        // added back, so that mode leaves no saved record for this puzzle.
        GameManager.instance.saveData.removePuzzle(GameManager.currentKey);
        if (GameManager.GameStatusPlay != 2)
        {
            GameManager.instance.saveData.puzzles.Add(GameManager.currentPuzzleData);
        }

        SceneManager.LoadScene("GamePlay");
    }

	public void LoadDataYesClicked(){
		SceneManager.LoadScene ("GamePlay");
	}

	public void LoadDataNoClicked(){
		// Marks the current record with reset before loading GamePlay. The Yes button loads the
		// same scene without setting that flag.
		GameManager.currentPuzzleData.reset = true;
		SceneManager.LoadScene ("GamePlay");
	}

	public void SoundOnOffButtonClicked(){
		AudioManager.isSoundOn = soundToggleButton.isOn;
	}

	/// <summary>
	/// Turning music on restores the stored original volume and resumes playback. Turning it off
	/// sets the volume to zero and pauses, which keeps the playback position.
	/// </summary>
	public void BGMOffClicked(){
		if (bgmToggleButton.isOn) {
			AudioManager.instance.SetVolume (AudioManager.instance.originalVolume);
			AudioManager.instance.audioSource.Play ();
		}else {
			AudioManager.instance.SetVolume (0);
			AudioManager.instance.audioSource.Pause ();
		}
	}
	
}
