using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroMenu : MonoBehaviour
{
    /// <summary>
    /// Mode 0 is normal, 1 loads saved games and 2 is time attack.
    /// </summary>
    public void ModeButtonClicked(int mode)
    {
        AudioManager.instance.ButtonSound();
        GameManager.GameStatusPlay = mode;
        SceneManager.LoadScene("MainMenu");
    }
}
