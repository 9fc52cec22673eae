/*
 * Shows a star or cup icon for the current image and the dropdown's token choice, reading a stored
 * flag each frame. Status 0 reads the plain key with the Dark and Gold sprites; status 2 reads a
 * key prefixed with "Cups-" with NotCup and WinCup. OnOff remembers which sprite is shown, so the
 * sprite is assigned only when the flag changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarIma : MonoBehaviour
{
    // Start is called before the first frame update
    public Image Star;
    public Sprite Dark, Gold,NotCup,WinCup;
    public Dropdown Selection;
    private bool OnOff;
    void Start()
    {
        Star.sprite = Dark;
        OnOff = false;
        GameManager.Tokens = "" + Selection.value;
        if(GameManager.GameStatusPlay == 2)
        {
            Star.sprite = NotCup;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame so the key below always follows the current dropdown value.
        GameManager.Tokens = "" + Selection.value;
        switch (GameManager.GameStatusPlay)
        {
            case 0:
                // Example: folder "A", image "3" and dropdown value 2 give the key "A-3-2"; a
                // missing key reads as 0.
                if (PlayerPrefs.GetInt(GameManager.currentFolderName + "-" + GameManager.currentImage + "-" + GameManager.Tokens, 0) == 0)
                {
                    if (OnOff)
                    {
                        OnOff = false;
                        Star.sprite = Dark;
                    }
                }
                else
                {
                    // A stored value other than 0 or 1 leaves the sprite unchanged.
                    if (PlayerPrefs.GetInt(GameManager.currentFolderName + "-" + GameManager.currentImage + "-" + GameManager.Tokens, 0) == 1 && !OnOff)
                    {
                        OnOff = true;
                        Star.sprite = Gold;
                    }
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Cups-" + GameManager.currentFolderName + "-" + GameManager.currentImage + "-" + GameManager.Tokens, 0) == 0)
                {
                    if (OnOff)
                    {
                        OnOff = false;
                        Star.sprite = NotCup;
                    }
                }
                else
                {
                    if (PlayerPrefs.GetInt("Cups-" + GameManager.currentFolderName + "-" + GameManager.currentImage + "-" + GameManager.Tokens, 0) == 1 && !OnOff)
                    {
                        OnOff = true;
                        Star.sprite = WinCup;
                    }
                }
                break;
        }


    }
}
