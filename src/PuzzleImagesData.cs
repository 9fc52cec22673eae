/*
 * Catalog of puzzle folders and per-size time limits, filled in the Inspector and published
 * through the static instance set in Awake. TiempoM pairs minutes with seconds.
 */
using UnityEngine;

[System.Serializable]
public class PuzzleImage {
    int requiredStars;
}




public class PuzzleImagesData : MonoBehaviour {

	public static PuzzleImagesData instance;
    # region Data
    public PuzzleFolder[] foldersInfo;
    #endregion

    public TiempoM[] TimeAttackNormal;
    public TiempoM[] TimeAttackRotate;

    private void Awake()
    {
        instance = this;
    }
}
//----------------------------------------------------
[System.Serializable]
public class TiempoM
{
    public int Minutos, segundos;
}
