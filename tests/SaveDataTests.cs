/*
 * Tests the save model in this process. PuzzleSaveData counts placed pieces, and GameSaveData
 * finds and removes puzzles by name. GameManager reads saveData.dat from
 * Application.persistentDataPath and writes it back.
 */
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class SaveDataTests
{
    /// <summary>
    /// Pieces take their isPlaced flags in order from placed; with no flags the puzzle has no
    /// pieces.
    /// </summary>
    static PuzzleSaveData Puzzle(string name, params bool[] placed)
    {
        PuzzleSaveData puzzle = new PuzzleSaveData(name);
        puzzle.addNewPieces(placed.Length);
        for (int i = 0; i < placed.Length; i++) puzzle.pieces[i].isPlaced = placed[i];
        return puzzle;
    }

    [Fact]
    public void CorrectPlaceCountsOnlyPlacedPieces()
    {
        Assert.Equal(2, Puzzle("a", true, false, true).CorrectPlace());
        Assert.Equal(0, Puzzle("b").CorrectPlace());
    }

    [Fact]
    public void FindAndRemovePuzzleGoByName()
    {
        GameSaveData save = new GameSaveData();
        save.puzzles.Add(Puzzle("Animals_1_3_5"));
        save.puzzles.Add(Puzzle("Animals_1_3_5_rot"));

        // The name must match in full, so the _rot puzzle is not returned for the plain name.
        Assert.Same(save.puzzles[1], save.findPuzzle("Animals_1_3_5_rot"));
        Assert.Null(save.findPuzzle("Animals_2_3_5"));

        save.removePuzzle("Animals_1_3_5");
        Assert.Null(save.findPuzzle("Animals_1_3_5"));
        Assert.NotNull(save.findPuzzle("Animals_1_3_5_rot"));
    }

    [Fact]
    public void LoadDataFallsBackToAnEmptySaveOnABadFileAndReadsAGoodOne()
    {
        Application.persistentDataPath = Host.NewDataFolder();
        string file = Path.Combine(Application.persistentDataPath, "saveData.dat");
        File.WriteAllText(file, "{ not json");
        // GameManager.instance is cleared so the new component does its own load. The bad JSON
        // yields an empty save, and a SaveToFile then LoadData round trip keeps the stars and
        // flags.
        GameManager.instance = null;
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();

        Assert.Empty(manager.saveData.puzzles);

        manager.saveData.stars = 3;
        manager.saveData.puzzles.Add(Puzzle("Animals_2_3_5", true, false));
        manager.SaveToFile();
        manager.LoadData();

        Assert.Equal(3, manager.saveData.stars);
        Assert.Equal(1, manager.saveData.findPuzzle("Animals_2_3_5").CorrectPlace());
    }
}
