using UnityEngine;

/// <summary>
/// Counts each start of the game in "Entrado", which Valorar reads.
/// </summary>
public class Init : MonoBehaviour
{
    public static Init instance;

    void Awake()
    {
        instance = this;
        PlayerPrefs.SetInt("Entrado", PlayerPrefs.GetInt("Entrado") + 1);
    }
}
