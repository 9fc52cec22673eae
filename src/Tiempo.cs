/*
 * Runs the puzzle clock and writes it to a label each frame as minutes and two-digit seconds.
 * ResetTime sets the start value by game status: zero, a saved time, or a countdown limit chosen
 * by grid size from PuzzleImagesData. Update counts up with FormatTime, or down with ReFormatTime
 * in status 2, while GameManager.StopApp, set by Pausa, Resume and the timeout, halts counting.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class Tiempo : MonoBehaviour
{
    /// <summary>
    /// Tiemp holds the seconds within the current minute and minutes holds the whole minutes.
    /// </summary>
    public static Tiempo instance;
    public float Tiemp;
    public GameObject Obj,TimeOut;
    public Text LabelL;
    string[] parts;
    int minutes;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        ResetTime();
        Obj.SetActive(true);
    }
    public void TomarTiempo(int i)
    {
        if (CreatePuzzle.rotatePieces)
        {
            // rotatePieces picks between the two limit tables; index i must lie within the chosen
            // table.
            minutes = Init.instance.GetComponent<PuzzleImagesData>().TimeAttackRotate[i].Minutos;
            Tiemp = Init.instance.GetComponent<PuzzleImagesData>().TimeAttackRotate[i].segundos;
        }
        else
        {
            minutes = Init.instance.GetComponent<PuzzleImagesData>().TimeAttackNormal[i].Minutos;
            Tiemp = Init.instance.GetComponent<PuzzleImagesData>().TimeAttackNormal[i].segundos;
        }
    }
    public void ResetTime()
    {
        GameManager.StopApp = false;
        switch (GameManager.GameStatusPlay)
        {
            case 0:
                Tiemp = 0;
                minutes = 0;
                break;
            case 1:
                // A saved "m:ss" string, or "00:00" when absent, is split at the colon into
                // minutes and seconds.
                GameManager.GameTime = PlayerPrefs.GetString("Tiempo-" + GameManager.currentFolderName + "-" + GameManager.currentImage + "-" + GameManager.Tokens, "00:00");
                parts = GameManager.GameTime.Split(':');
                Tiemp = float.Parse(parts[1]);
                minutes = int.Parse(parts[0]);
                break;
            case 2:
                Debug.Log(GameManager.Tokens);
                // Rows times columns picks the table index, from 15 giving 0 up to 91 giving 4;
                // any other product keeps the previous time.
                switch (GameManager.noOfRows * GameManager.noOfColumns)
                {
                    case 15:
                        TomarTiempo(0);
                        break;
                    case 35:
                        TomarTiempo(1);
                        break;
                    case 45:
                        TomarTiempo(2);
                        break;
                    case 77:
                        TomarTiempo(3);
                        break;
                    case 91:
                        TomarTiempo(4);
                        break;
                }
                break;
        }
    }
    public void Resume()
    {
        GameManager.StopApp = false;
    }
    public void Pausa()
    {
        GameManager.StopApp = true;
    }
    public float GetTime()
    {
        return Tiemp;
    }
    public string ReFormatTime()
    {
        Tiemp -= Time.deltaTime;
        // Example: minutes 1, Tiemp 0.01 and a 0.02 frame give a negative value, so minutes
        // becomes 0 and Tiemp 59, shown as "0:59"; at 0 minutes TimeOut appears and counting
        // stops.
        if (Tiemp <= 0)
        {
            if (minutes == 0)
            {
                TimeOut.SetActive(true);
                GameManager.StopApp = true;
                Tiemp = 0;
            }
            else
            {
                minutes--;
                Tiemp = 59;
            }
        }
        // Invariant culture keeps '.' as the separator, so the whole seconds split off: 5.3
        // becomes "05" and the result "1:05"; minutes are not padded.
        parts = Tiemp.ToString(CultureInfo.InvariantCulture).Split('.');
        if (parts[0].Length == 1)
        {
            parts[0] = "0" + parts[0];
        }
        return minutes + ":" + parts[0];
    }
    public string FormatTime()
    {
        Tiemp += Time.deltaTime;
        if (Tiemp >= 60)
        {
            minutes++;
            Tiemp = 0;
        }
        parts = Tiemp.ToString(CultureInfo.InvariantCulture).Split('.');
        if (parts[0].Length == 1)
        {
            parts[0] = "0" + parts[0];
        }
        return minutes + ":" + parts[0];
    }
    void Update()
    {
        if (!GameManager.StopApp)
        {
            if (GameManager.GameStatusPlay == 2)
            {
                LabelL.text = ReFormatTime();
            }
            else
            {
                LabelL.text = FormatTime();
            }

        }
        // Copied even while stopped, so GameTime holds the last shown value.
        GameManager.GameTime = LabelL.text;
    }
}
