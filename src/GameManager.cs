/*
 * Holds the game-wide state and save logic. Static fields carry the chosen puzzle, grid size and
 * mode between scenes; one instance keeps the pieces; the whole GameSaveData is written as JSON to
 * a single file. Pieces report placement through CheckForComplete, which on completion awards a
 * star or cup once per puzzle, marks the data reset and saves. SaveState copies each piece's
 * transform and flags into currentPuzzleData, and SaveToFile writes the file. LoadData runs in
 * Awake, so saveData exists once the first GameManager has woken.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using System.Collections.Generic;

[System.Serializable]
public class PieceSaveData
{
    /// <summary>
    /// State of one piece: world position, local scale, quarter turns r from 0 to 3, and whether it
    /// sits in its cell.
    /// </summary>
    public float x;
    public float y;
    public float z;
    public float sx;
    public float sy;
    public float sz;
    public int r;
    public bool isPlaced;
}

[System.Serializable]
public class PuzzleSaveData
{
    /// <summary>
    /// Indexed row * columns + column; SaveData writes entry i for piece i, so the list needs at
    /// least as many entries as there are pieces.
    /// </summary>
    public List<PieceSaveData> pieces;
    public string name;
    public bool cleared;
    /// <summary>
    /// True means the next build ignores the saved pieces and starts a fresh, scattered puzzle; new
    /// data starts this way.
    /// </summary>
    public bool reset;
    public string Tiempo = "00:00";

    public PuzzleSaveData(string n)
    {
        pieces = new List<PieceSaveData>();
        cleared = false;
        reset = true;
        name = n;
        Tiempo = "00:00";
    }

    /// <summary>
    /// Counts entries flagged placed; 0 for an empty list.
    /// </summary>
    public int CorrectPlace()
    {
        int cont = 0;

        for(int i = 0 ;  i < pieces.Count ; i++)
        {
            if (pieces[i].isPlaced) {
                cont++;
            }
        }
        return cont;
    }

    /// <summary>
    /// Appends default entries, all zeros and not placed, giving SaveData slots to write into.
    /// </summary>
    public void addNewPieces( int amount ) {
        for (int i = 0; i < amount; ++i) {
            pieces.Add( new PieceSaveData() );
        } 
    
    }
}

[System.Serializable]
public class GameSaveData
{
    public List<PuzzleSaveData> puzzles;
    public int stars;
    public int cups;

    public GameSaveData()
    {
        puzzles = new List<PuzzleSaveData>();
        stars = 0;
        cups = 0;
    }

    /// <summary>
    /// Index of the first puzzle with this name, or 0 when none matches.
    /// </summary>
    public int FindIndexOf(string a)
    {
        for(int i=0;i< puzzles.Count;i++)
        {
            if (puzzles[i].name == a) {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// First puzzle with this name, or null when none matches.
    /// </summary>
    public PuzzleSaveData findPuzzle(string key)
    {
        foreach (PuzzleSaveData p in puzzles)
        {
            if (p.name == key)
            {
                return p;
            }
        }
        return null;
    }

    public void ResetAll() {
        // Removes from the last index down, leaving the list empty.
        for (int i = puzzles.Count - 1; i >= 0; i--) {
            Debug.Log("---");
            puzzles.RemoveAt(i);
        }
    }

    public void removePuzzle(string key)
    {
        for(int i =0; i < puzzles.Count; ++i)
        {
            if (puzzles[i].name == key)
            {
                Debug.Log(key + " ---");
                puzzles.RemoveAt(i);
            }
        }  
    }
}
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public static bool StopApp;
    public static int NImage;
    // Public innterface between GameManager and other classes
    public static string currentFolderName = "ImgPuzzle";
    public static string currentImage = "1";
    public static string currentKey = string.Empty;
    public static string GameTime = string.Empty;
    [HideInInspector]
    public Texture image;

    // Current puzzle data
    public static PuzzleSaveData currentPuzzleData;
    public static bool reset;

    // public variables
    public static int noOfRows = 3; // number of puzzle pieces vertically
    /// <summary>
    /// Static, so the size survives scene loads; CreatePuzzle reads it when building.
    /// </summary>
    public static int noOfColumns = 5; // horizontal puzzle pieces
    public static bool showback;

    /// <summary>
    /// Mode: 0 and 1 award stars and keep progress; 2 awards cups and skips storing piece state and
    /// time.
    /// </summary>
    public static int GameStatusPlay = 0;


    // state variables

    [HideInInspector]
    public bool finished;

    public static string Tokens = string.Empty;
    // private variables
    [HideInInspector]
    public PuzzlePiece[] allPieces;
    [HideInInspector]
    public PuzzlePiece selectedPiece;

    [HideInInspector]
    public GameSaveData saveData;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // A duplicate is destroyed and stops here, so the first GameManager stays the instance.
            Destroy(gameObject);
            return;
        }
        instance = this;
        LoadData();
        finished = false;

    }
    
    void Start() {
        
    }

    internal void ScatterPieces()
    {
        // Placed pieces, and pieces hidden by ShowEdges, stay put. Every other piece tweens over
        // 0.5 seconds to x = ±(1.5 ± 0.1) and y between -0.7 and 0.6, keeping its z. Example: an
        // offset of -0.05 gives x -1.55, mirrored to 1.55 half the time.
        for (int i = 0; i < allPieces.Length; ++i)
        {
            if (allPieces[i].isPlaced || !allPieces[i].gameObject.activeSelf)
            {
                continue;
            }
            Vector3 newPos = new Vector3(-1.5f + Random.Range(-0.1f, 0.1f), Random.Range(-0.7f, 0.6f), allPieces[i].transform.position.z);

            if (Random.value < 0.5)
            {
                newPos.x = -newPos.x;
            }
            iTween.MoveTo(allPieces[i].gameObject, newPos, 0.5f);
        }
    }

    /// <summary>
    /// Called from PuzzlePiece.Place, so it runs after each placement, including placements
    /// replayed while a save is restored.
    /// </summary>
    internal void CheckForComplete()
    {
        bool completed = true;

        for (int i = 0; i < allPieces.Length; ++i)
        {
            if (!allPieces[i].isPlaced)
            {
                completed = false;
                break;
            }
        }
        if (completed)
        {
            // StopApp makes piece, drag and most button handlers return at once, so the finished
            // board stops changing.
            finished = true;
            //borro la partida
            StopApp = true;
            saveData.removePuzzle(currentKey);
            // The PlayerPrefs key doubles as a once-only flag, since FindPrefs awards only while
            // it reads 0; other mode values award nothing.
            switch (GameStatusPlay)
            {
                case 0:
                    FindPrefs(currentFolderName + "-" + currentImage + "-" + Tokens, true);
                    break;
                case 1:
                    FindPrefs(currentFolderName + "-" + currentImage + "-" + Tokens, true);
                    break;
                case 2:
                    FindPrefs("Cups" + "-" + currentFolderName + "-" + currentImage + "-" + Tokens, false);
                    break;
            }
            SaveState();
            GamePlayGUI.instance.Invoke("ShowDoneScreen", 1);
        }
        // Every call ends by refreshing piece state, storing the clock outside cup mode, and
        // writing the save file.
        SaveState();
        if (GameStatusPlay != 2)
        {
            PlayerPrefs.SetString("Tiempo-" + currentFolderName + "-" + currentImage+"-" + Tokens, GameTime);
        }
        SaveToFile();
    }

    public void saveStars()
    {
        PlayerPrefs.SetInt(currentFolderName + "-" + currentImage + "-" + Tokens, 1);
        saveData.stars += 1;
    }

    public void saveCups()
    {
        PlayerPrefs.SetInt("Cups" + "-" + currentFolderName + "-" + currentImage + "-" + Tokens, 1);
        saveData.cups += 1;
    }

    public void FindPrefs(string namepref, bool saveStar)
    {
        // The first finish under a key reads 0, awards and sets the key to 1; later finishes under
        // that key award nothing.
        if (PlayerPrefs.GetInt(namepref, 0) == 0)
        {
            if (saveStar)
            {
                saveStars();
            }
            else
            {
                saveCups();
            }
        }
    }

    /// <summary>
    /// Placed pieces are never touched. Turning edges on hides each non-edge piece; turning them
    /// off shows every unplaced piece again.
    /// </summary>
    internal void ShowEdges(bool showEdges)
    {
        for (int i = 0; i < allPieces.Length; ++i)
        {
            if (allPieces[i].isPlaced)
            {
                continue;
            }
            if (!showEdges)
            {
                allPieces[i].gameObject.SetActive(true);
               
            }
            else
            {
                if (!allPieces[i].isEdgePiece)
                {
                    allPieces[i].gameObject.SetActive(false);
                    
                }
            }
        }
    }

    // Save the handler
    public void SaveData()
    {
        // Index i of allPieces matches entry i of the save list, since both follow row * columns +
        // column.
        for (int i = 0; i < allPieces.Length; ++i)
        {
            currentPuzzleData.pieces[i].x = allPieces[i].transform.position.x;
            currentPuzzleData.pieces[i].y = allPieces[i].transform.position.y;
            currentPuzzleData.pieces[i].z = allPieces[i].transform.position.z;
            currentPuzzleData.pieces[i].sx = allPieces[i].transform.localScale.x;
            currentPuzzleData.pieces[i].sy = allPieces[i].transform.localScale.y;
            currentPuzzleData.pieces[i].sz = allPieces[i].transform.localScale.z;
            // Quarter-turn count, which CreatePiece replays on load.
            currentPuzzleData.pieces[i].r = allPieces[i].rotateDegree;
            currentPuzzleData.pieces[i].isPlaced = allPieces[i].isPlaced;
        }
    }

    public void SaveState()
    {
        // A finished puzzle is marked reset so it starts fresh next time, and cleared so the clear
        // is remembered; in cup mode nothing else is stored.
        if (finished)
        {
            currentPuzzleData.reset = true;
            if (!currentPuzzleData.cleared)
            {
                currentPuzzleData.cleared = true;
            }

            if (GameStatusPlay != 2)
            {
                SaveData();
                SaveToFile();
            }
        }
        else
        {
            if (GameStatusPlay != 2)
            {
                // An unfinished puzzle is marked for restoring, and cleared is copied from the
                // stored puzzle under currentKey, or set false if there is none. Only memory
                // changes here; SaveToFile writes the file.
                currentPuzzleData.reset = false;
                PuzzleSaveData savedPuzzle = saveData.findPuzzle(currentKey);
                if (savedPuzzle == null)
                {
                    currentPuzzleData.cleared = false;
                }
                else
                {
                    currentPuzzleData.cleared = savedPuzzle.cleared;
                }

                instance.SaveData();
            }
        }
    }

    void OnApplicationPause()
    {
        // Nothing is saved before a puzzle has been chosen.
        if (currentPuzzleData != null)
        {
            SaveState();
        }
    }


    public void SaveToFile()
    {
        // Serialises all puzzles, stars and cups into one file under persistentDataPath, replacing
        // its contents.
        string json = JsonUtility.ToJson(saveData);
        File.WriteAllText(Application.persistentDataPath + "/saveData.dat", json);
    }

    public void DeleteSave(string name)
    {
        saveData.removePuzzle(name);
        SaveToFile();
        SceneManager.LoadScene("MainMenu");

    }

    public void LoadData()
    {
        // A missing file is created with empty data. A file that fails to parse or yields null
        // falls back to empty data without being rewritten.
        if (File.Exists(Application.persistentDataPath + "/saveData.dat"))
        {
            try
            {
                string json = File.ReadAllText(Application.persistentDataPath + "/saveData.dat");
                saveData = JsonUtility.FromJson<GameSaveData>(json);
            }
            catch (System.ArgumentException)
            {
                saveData = null;
            }
            if (saveData == null)
            {
                saveData = new GameSaveData();
            }
        }
        else
        {
            saveData = new GameSaveData();
            SaveToFile();
        }
    }
}
