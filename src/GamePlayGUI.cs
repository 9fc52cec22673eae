/*
 * Drives the in-game buttons and screens, forwarding each callback to GameManager, a PuzzlePiece
 * or the scene manager. Each toggle also keeps its button label in the chosen language. Most
 * callbacks do nothing once GameManager.StopApp is set by a finished puzzle. Pausing saves state
 * and sets Time.timeScale to 0, while home, resume and replay set it back to 1. GameManager
 * invokes ShowDoneScreen a second after completion.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayGUI : MonoBehaviour
{
    // singleton
    public static GamePlayGUI instance;
    public Renderer boardImageRenderer;
    public Text edgeButtonText;
    public Text showImageButtonText; // text showed if button clicked
    public GameObject pauseScreen;
    public GameObject doneScreen;
    public Text starText;


    bool condition;
    bool showEdges; // flag specifying whether edges are shown or hidden


    public GameObject Popup;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Found by name, so the scene needs an object named AdManager carrying an AdManager
        // component for the ad calls below.
        Popup = GameObject.Find("AdManager");

        doneScreen.SetActive(false);
        pauseScreen.SetActive(false);
        boardImageRenderer.material.mainTexture = GameManager.instance.image;

        SaveLang.saver.Load();
        // True selects Spanish labels, false English.
        condition = SaveLang.saver.SpanishFlag;
        ShowDefaultText();
    }

    void ShowDefaultText()
    {
        // Indices 23 and 22 are the labels for edges off and image shown.
        edgeButtonText.text = LanguageManager.languageInstance._text(condition, 23);
        showImageButtonText.text = LanguageManager.languageInstance._text(condition, 22);
    }



    // Button callbacks
    public void OnPauseClicked()
    {
        if (GameManager.StopApp) return;
        AudioManager.instance.ButtonSound();

        pauseScreen.SetActive(true);
        GameManager.instance.SaveState();
        // Freezes updates driven by scaled time, such as piece rotation, until resumed.
        Time.timeScale = 0;
    }

    public void ShowEdgesButtonClicked()
    {
        if (GameManager.StopApp) return;
        // Label 30 while only edges are shown, 23 otherwise.
        showEdges = !showEdges;
        if (showEdges)
        {
            edgeButtonText.text = LanguageManager.languageInstance._text(condition, 30);
        }
        else
        {
            edgeButtonText.text = LanguageManager.languageInstance._text(condition, 23);
        }
        GameManager.instance.ShowEdges(showEdges);
    }

    public void ScatterButtonClicked()
    {
        GameManager.instance.ScatterPieces();
    }

    public void ShowImageButtonClicked()
    {
        // Label 22 while the reference image is visible, 29 while it is hidden.
        boardImageRenderer.gameObject.SetActive(!boardImageRenderer.gameObject.activeSelf);
        if (boardImageRenderer.gameObject.activeSelf)
        {
            showImageButtonText.text = LanguageManager.languageInstance._text(condition, 22);
        }
        else
        {
            showImageButtonText.text = LanguageManager.languageInstance._text(condition, 29);
        }
    }

    public void HomeButtonClicked()
    {
        AudioManager.instance.ButtonSound();
        SceneManager.LoadScene("MainMenu");
        Time.timeScale = 1;
    }

    public void RotateButtonClicked()
    {
        if (GameManager.StopApp) return;
        Popup.GetComponent<AdManager>().ShowBanner();

        AudioManager.instance.ButtonSound();
        // selectedPiece is set only once a piece has been pressed; until then nothing turns.
        if (GameManager.instance.selectedPiece != null) GameManager.instance.selectedPiece.rotate();
    }

    public void ResumeButtonClicked()
    {
        AudioManager.instance.ButtonSound();
        pauseScreen.SetActive(false);
        Tiempo.instance.Resume();
        Time.timeScale = 1;
    }

    public void NextPuzzleButtonClicked()
    {
        AudioManager.instance.ButtonSound();
        // The next image of the folder, or the first after the last one.
        string next = (int.Parse(GameManager.currentImage) + 1).ToString();
        // Example: image "4" becomes "5" if a resource exists at folder/5, otherwise "1";
        // int.Parse throws when currentImage is not a number.
        GameManager.currentImage = Resources.Load(GameManager.currentFolderName + "/" + next) == null ? "1" : next;
        MainMenu.NewPuzzle();
    }

    public void ShowDoneScreen()
    {
        Popup.GetComponent<AdManager>().ShowAdmobAd();
        if (GameManager.GameStatusPlay == 2)
        {
            // Cup mode shows the cup count; other modes show the star count.
            starText.text = GameManager.instance.saveData.cups.ToString();
        }
        else
        {
            starText.text = GameManager.instance.saveData.stars.ToString();
        }

        doneScreen.SetActive(true);
    }

    public void ReplayButtonClicked()
    {
        AudioManager.instance.ButtonSound();
        // Marks the data reset so the reloaded scene builds and scatters a fresh puzzle.
        GameManager.currentPuzzleData.reset = true;
        SceneManager.LoadScene("GamePlay");
        Time.timeScale = 1;
    }
}
