/*
 * Serializable folder entry: Resources folder name, free flag and image list.
 */
using UnityEngine;

[System.Serializable]
public class PuzzleFolder {
    public string folderName;
    public bool isFree;
    public PuzzleImage[] puzzles;
}
