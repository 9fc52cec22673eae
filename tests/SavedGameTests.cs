/*
 * SavedGameTests play whole runs in the host, then read both the `show` output and the files left
 * in the data folder. SavedGameRuleTests writes a save file and clock prefs itself and then plays
 * from them. Saved names take the form folder_image_rows_columns, with _rot when rotation is on.
 * Pieces are named "Piece " + column + row, and Play.Solve drags each one to its target.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SavedGameTests
{
    /// <summary>
    /// Piece 00 goes to its target for 3×5: x = -1 + 2/5 × 0.5 = -0.8 and y = 0.6 - 1.2/3 × 0.5 =
    /// 0.4, so it is saved with z 0.5 and isPlaced true. Pieces 10 and 20 miss their targets and
    /// stay loose at z near -1. "background" comes between the drags, and Pause and Menu end the
    /// run.
    /// </summary>
    [Fact]
    public void PlacementsAreWrittenAndPauseOrBackgroundKeepLoosePiecesInTheRun()
    {
        string data = Host.NewDataFolder();
        // ResumeFirst drops its "wait 3" here because the run is already past the intro.
        string output = Host.PlayOn(data, Play.ToSizePanel("Normal Mode", 2).Then(Play.Start, "wait 1", "drag Piece 00 -0.8 0.4", "drag Piece 10 0.5 0.1", "background", "drag Piece 20 0.3 -0.1", "click Pause", "click Menu", "wait 0.1", "click Home", "wait 0.1").Then(Play.ResumeFirst.Skip(1).ToArray(), "show"));
        string save = File.ReadAllText(Path.Combine(data, "saveData.dat"));

        Assert.Matches("^Piece 10: at \\(0\\.50, 0\\.10, -1\\.\\d\\d\\) scale \\(0\\.40, 0\\.40, 1\\.00\\)", Play.Last(output, "Piece 10"));
        Assert.StartsWith("Piece 20: at (0.30, -0.10, -1.", Play.Last(output, "Piece 20"));
        Assert.Contains("\"name\":\"Animals_2_3_5\"", save);
        Assert.Matches("\\{\"x\":-0\\.8,\"y\":0\\.4\\d*,\"z\":0\\.5,\"sx\":0\\.4,\"sy\":0\\.4,\"sz\":1\\.0,\"r\":0,\"isPlaced\":true}", save);
        Assert.Matches("\"Tiempo-Animals-2-0\":\"0:0[23]\"", File.ReadAllText(Path.Combine(data, "PlayerPrefs.json")));
    }

    [Fact]
    public void LoadDataResumesAnUnfinishedPuzzleAsItWasAndFinishingTakesItOff()
    {
        string data = Host.NewDataFolder();
        // Piece 10 lands on its target, -1 + 2/5 × 1.5 = -0.4. With Piece 00, that makes 2 of 15
        // placed, and 2/15 prints as "13%".
        string first = Host.PlayOn(data, Play.ToSizePanel("Normal Mode", 3).Then(Play.Start, "drag Piece 00 -0.8 0.4", "wait 2", "drag Piece 10 -0.4 0.4", "show"));
        // ResumeFirst is split after its first three steps, which adds a `show` of the Load Mode
        // list before the saved game opens.
        string[] resume = Play.ResumeFirst.Take(3).ToArray().Then("show").Then(Play.ResumeFirst.Skip(3).ToArray(), "show");
        string resumed = Host.PlayOn(data, resume);
        // The third run resumes, then solves all 15 pieces. Its shows are 2 to 4 of the joined
        // list: the list, the resumed clock, and then one star with no saved item.
        string again = Host.PlayOn(data, resume.Then(Play.Solve(3, 5), "wait 1.2", "click Menu", "wait 1", "show"));
        string[] shows = Play.Shows(resumed).Concat(Play.Shows(again)).ToArray();

        Assert.Equal("Title: text \"Load Mode\"", Play.Last(shows[0], "Title"));
        Assert.Null(Play.Last(shows[0], "Back"));
        Assert.Contains("  ImageItem(Clone): texture Animals/3\n    Progress: text \"13%\"\n    Pieces: text \"15\"\n    CloseW\n", shows[0]);
        Assert.Contains("ad interstitial shown", shows[0]);
        Assert.Equal(Play.Last(first, "Piece 00"), Play.Last(shows[1], "Piece 00"));
        Assert.Equal(Play.Last(first, "Piece 10"), Play.Last(shows[1], "Piece 10"));
        // Piece 42 is loose, so only x and y are compared: the first two comma fields of its line.
        Assert.Equal(Play.Last(first, "Piece 42").Split(',').Take(2), Play.Last(shows[1], "Piece 42").Split(',').Take(2));
        Assert.Equal("Clock: text \"0:04\"", Play.Last(shows[1], "Clock"));
        Assert.Contains("    Progress: text \"13%\"\n", shows[2]);
        Assert.Equal("Clock: text \"0:04\"", Play.Last(shows[3], "Clock"));
        Assert.DoesNotContain("exception", again);
        Assert.Equal("Star Count: text \"1\"", Play.Last(shows[4], "Star Count"));
        Assert.DoesNotContain("ImageItem(Clone)", shows[4]);
    }

    /// <summary>
    /// Turning Rotation on saves the game as Animals_2_3_5_rot at 00%. CloseW removes both the list
    /// item and the name in saveData.dat.
    /// </summary>
    [Fact]
    public void CloseWDeletesARotatingSavedGame()
    {
        string data = Host.NewDataFolder();
        string output = Host.PlayOn(data, Play.ToSizePanel("Normal Mode", 2).Then("toggle Rotation").Then(Play.Start, "click Pause", "click Menu", "wait 0.1", "click Home", "wait 0.1", "click Load Data", "wait 0.1", "show", "click CloseW", "wait 0.1", "show"));
        string[] shows = Play.Shows(output);

        Assert.Contains("  ImageItem(Clone): texture Animals/2\n    Progress: text \"00%\"", shows[0]);
        Assert.DoesNotContain("ImageItem(Clone)", shows[1]);
        Assert.DoesNotContain("Animals_2_3_5_rot", File.ReadAllText(Path.Combine(data, "saveData.dat")));
    }
}

[Collection("engine")]
public class SavedGameRuleTests
{
    /// <summary>
    /// Every piece sits at x 1.5 with scale 0.1 and r turns, and only the first `placed` pieces are
    /// placed.
    /// </summary>
    static PuzzleSaveData Saved(string name, int count, int placed, int turns)
    {
        PuzzleSaveData puzzle = new PuzzleSaveData(name);
        puzzle.reset = false;
        puzzle.addNewPieces(count);
        foreach (PieceSaveData piece in puzzle.pieces)
        {
            piece.x = 1.5f;
            piece.sx = piece.sy = piece.sz = 0.1f;
            piece.r = turns;
        }
        for (int i = 0; i < placed; i++) puzzle.pieces[i].isPlaced = true;
        return puzzle;
    }

    /// <summary>
    /// Animals_1_3_5 is fully placed, so it is left out and two items are listed; 7 of 35 prints
    /// "20%". Item 2, Landscapes, is pressed twice and resumes with the clock from
    /// Tiempo-Landscapes-1-4. Piece 126 (column 12, row 6) keeps its saved place. The _rot puzzle
    /// turns pieces 180 degrees for r 2, and its Piece 00 sits at -1 + 2/7 × 0.5 ≈ -0.86 and 0.6 -
    /// 1.2/5 × 0.5 = 0.48.
    /// </summary>
    [Fact]
    public void TheListSkipsFinishedPuzzlesAndAResumeTakesSizeRotationAndClockFromTheKey()
    {
        Application.persistentDataPath = Host.NewDataFolder();
        GameSaveData save = new GameSaveData();
        save.puzzles.Add(Saved("Animals_1_3_5", 15, 15, 0));
        save.puzzles.Add(Saved("Animals_2_5_7_rot", 35, 7, 2));
        save.puzzles.Add(Saved("Landscapes_1_7_13", 91, 0, 0));
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "saveData.dat"), JsonUtility.ToJson(save));
        PlayerPrefs.SetString("Tiempo-Landscapes-1-4", "2:05");
        PlayerPrefs.SetString("Tiempo-Animals-2-1", "0:40");

        // The host runs on the folder that holds the save file and clock prefs written above.
        string output = Host.PlayOn(Application.persistentDataPath, "wait 3", "click Load Data", "wait 1", "show", "click ImageItem(Clone)#2", "wait 0.1", "click ImageItem(Clone)#2", "wait 0.1", "show", "click Pause", "click Menu", "wait 0.1", "click ImageItem(Clone)#1", "click ImageItem(Clone)#1", "wait 0.1", "show");
        string[] shows = Play.Shows(output);

        Assert.Equal(2, shows[0].Split('\n').Count(l => l.StartsWith("  ImageItem(Clone)")));
        Assert.Contains("  ImageItem(Clone): texture Animals/2\n    Progress: text \"20%\"\n    Pieces: text \"35\"", shows[0]);
        Assert.Contains("  ImageItem(Clone): texture Landscapes/1\n    Progress: text \"00%\"\n    Pieces: text \"91\"", shows[0]);
        Assert.Equal("Clock: text \"2:05\"", Play.Last(shows[1], "Clock"));
        Assert.Matches("^Piece 126: at \\(1\\.50, 0\\.00, 0\\.00\\) scale \\(0\\.10, 0\\.10, 0\\.10\\) z 0 texture Landscapes/1", Play.Last(shows[1], "Piece 126"));
        Assert.Equal("Clock: text \"0:40\"", Play.Last(shows[2], "Clock"));
        Assert.Equal(180, Play.Angle(shows[2], "Piece 64"));
        Assert.StartsWith("Piece 00: at (-0.86, 0.48, 0.50)", Play.Last(shows[2], "Piece 00"));
    }
}
