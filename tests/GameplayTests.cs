/*
 * Tests that drive the game through Host with scripts built by Play (clicks, drags, waits,
 * toggles, selects and show snapshots) and assert on the printed text. Runs that pass one data
 * folder to Host.PlayOn share saved progress between them. GameplayRuleTests skip the host and
 * call the game's scripts directly on GameObjects they build, setting the static state the scripts
 * read before each call.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Piece lines read "Piece cr: at (x, y, z) scale (...) z angle texture folder/image offset (u,
/// v)", with c the column and r the row, so a 3 by 5 board runs from Piece 00 to Piece 42.
/// </summary>
public class GameplayTests
{
    [Fact]
    public void NewPuzzleBuildsTheChosenSizeWithEachTileThenScattersIt()
    {
        string output = Host.Play(Play.ToSizePanel("Normal Mode").Then("select Size 1", "click Close Size", "show", "click ImageItem(Clone)#1", "wait 0.2", "click Start", "wait 0.1", "show", "click Start", "wait 0.5", "show", "wait 0.5", "show"));
        string[] shows = Play.Shows(output);

        Assert.Null(Play.Last(shows[0], "Size Panel"));
        Assert.Contains("ad interstitial shown", shows[0]);
        // Right after the first Start click no piece exists yet; the board appears only after the
        // second Start.
        Assert.Null(Play.Last(shows[1], "Piece 00"));
        // Size 1 gives 7 columns by 5 rows: Piece 64 is column 6, row 4, and 7 × 5 = 35 piece
        // lines.
        Assert.Equal(35, shows[2].Split('\n').Count(l => l.StartsWith("  Piece ")));
        // Traced offset: u = 6/7 ≈ 0.86 for column 6 and v = 1 − (4 + 1)/5 = 0.00 for the last
        // row; the same rule gives Piece 10 (0.20, 0.67) on the 3 by 5 board.
        Assert.Equal("Piece 64: at (0.86, -0.48, -1.17) scale (0.14, 0.12, 0.50) z 0 texture Animals/1 offset (0.86, 0.00)", Play.Last(shows[2], "Piece 64"));
        // Half a second later Piece 64 has been scattered to an x of size 1.4 to 1.6 and keeps z
        // −1.17.
        Assert.Matches("Piece 64: at \\(-?1\\.[4-6]\\d, -?0\\.\\d\\d, -1\\.17\\)", Play.Last(shows[3], "Piece 64"));
        Assert.DoesNotContain("exception", output);
    }

    [Fact]
    public void ADraggedPieceSnapsWithinATenthAndOneDroppedOffTheBoardComesBackHalfSize()
    {
        string output = Host.Play(Play.ToSizePanel("Normal Mode").Then(Play.Start, "drag Piece 10 -0.4 0.31", "drag Piece 20 0.09 0.4", "drag Piece 00 -0.69 0.4", "drag Piece 20 0 0", "drag Piece 30 3 2", "show"));

        // Dropped at (−0.4, 0.31), 0.09 from its place, Piece 10 snaps to (−0.40, 0.40), rises to
        // z 0.50 and keeps its board scale 0.40.
        Assert.Equal("Piece 10: at (-0.40, 0.40, 0.50) scale (0.40, 0.40, 1.00) z 0 texture Animals/1 offset (0.20, 0.67)", Play.Last(output, "Piece 10"));
        Assert.StartsWith("Piece 20: at (0.00, 0.40, 0.50)", Play.Last(output, "Piece 20"));
        // Piece 00 belongs at (−0.80, 0.40), one column step of 0.40 left of Piece 10; dropped
        // 0.11 away at −0.69 it does not snap and stays at z −1.00.
        Assert.StartsWith("Piece 00: at (-0.69, 0.40, -1.00)", Play.Last(output, "Piece 00"));
        // The fourth drag targets Piece 20 after it has snapped, and the test expects the press to
        // be refused.
        Assert.Contains("error: Piece 20 cannot be pressed", output);
        Assert.Equal(6, output.Split('\n').Count(l => l == "sound Piece"));
        // Dropped at (3, 2), off the board, Piece 30 ends at (1.00, 0.60) with scale 0.20, half of
        // the board scale 0.40.
        Assert.StartsWith("Piece 30: at (1.00, 0.60, -1.00) scale (0.20, 0.20, 0.50)", Play.Last(output, "Piece 30"));
    }

    [Fact]
    public void WithRotationATapOrRotateTurnsAPieceAndATurnedPieceDoesNotSnap()
    {
        string output = Host.Play(Play.ToSizePanel("Normal Mode").Then("toggle Rotation").Then(Play.Start, "click Rotate", "show", "tap Piece 00", "wait 0.5", "show", "click Rotate", "wait 0.5", "show").Then(Play.Solve(3, 5), "show"));
        string[] shows = Play.Shows(output);

        Assert.DoesNotContain("exception", output);
        // With rotation on, every piece starts turned by a multiple of 90 degrees.
        Assert.All(shows[0].Split('\n').Where(l => l.StartsWith("  Piece ")), l => Assert.Matches(" z (0|90|180|270) ", l));
        // A tap on Piece 00 turns it by 90; the modulo lets 270 + 90 compare as 0.
        Assert.Equal((Play.Angle(shows[0], "Piece 00") + 90) % 360, Play.Angle(shows[1], "Piece 00"));
        Assert.Equal((Play.Angle(shows[1], "Piece 00") + 90) % 360, Play.Angle(shows[2], "Piece 00"));
        for (int r = 0; r < 3; r++)
        {
            for (int c = 0; c < 5; c++)
            {
                string piece = "Piece " + c + r;
                // After solving, a piece shows z 0.50 (the text "0.50) scale") exactly when its
                // angle in shows[2] was 0.
                Assert.Equal(Play.Angle(shows[2], piece) == 0, Play.Last(shows[3], piece).Contains("0.50) scale"));
            }
        }
    }

    [Fact]
    public void TheLastPieceGivesAStarOnlyTheFirstTimeAndTheDoneScreenShowsIt()
    {
        string output = Host.Play(Play.ToSizePanel("Normal Mode").Then(Play.Start).Then(Play.Solve(3, 5), "wait 0.5", "show", "wait 0.6", "show", "click Replay", "wait 1").Then(Play.Solve(3, 5), "wait 1.2", "show", "click Menu", "wait 0.5", "click FolderItem(Clone)#1", "wait 0.2", "click ImageItem(Clone)#1", "wait 0.1", "show", "select Size 1", "wait 0.1", "show"));
        string[] shows = Play.Shows(output);

        // Half a second after the last piece the done screen is not up yet; 0.6 s later it shows
        // one star.
        Assert.Null(Play.Last(shows[0], "Done Screen"));
        Assert.Equal("Star Count: text \"1\"", Play.Last(shows[1], "Star Count"));
        Assert.Contains("ad interstitial shown\nGameManager", output);
        // Solving the same image again after Replay leaves the count at 1.
        Assert.Equal("Star Count: text \"1\"", Play.Last(shows[2], "Star Count"));
        Assert.Equal("Star: image GoldStar color (1, 1, 1, 1)", Play.Last(shows[3], "Star"));
        Assert.Equal("Star Count: text \"1\"", Play.Last(shows[3], "Star Count"));
        // Choosing Size 1 for the same image shows the dark star, so the star belongs to the size
        // it was won at.
        Assert.Equal("Star: image DarkStar color (1, 1, 1, 1)", Play.Last(shows[4], "Star"));
    }

    [Fact]
    public void TheToolsHideEdgesScatterHideTheImagePauseAndGoOn()
    {
        string output = Host.Play(Play.ToSizePanel("Normal Mode").Then(Play.Start, "drag Piece 11 -0.4 0", "click Edges", "show", "click Edges", "click Image", "show", "click Image", "drag Piece 00 0.3 0.2", "click Scatter", "click Pause", "show", "wait 1", "show", "click Resume", "wait 1", "show", "click Pause", "click Menu", "wait 0.1", "show"));
        string[] shows = Play.Shows(output);

        Assert.Equal("Edges: text \"Hide Edges\"", Play.Last(shows[0], "Edges"));
        // With edges hidden, inner Piece 21 is gone while Piece 20 on the edge and the placed
        // Piece 11 stay.
        Assert.Null(Play.Last(shows[0], "Piece 21"));
        Assert.NotNull(Play.Last(shows[0], "Piece 11"));
        Assert.NotNull(Play.Last(shows[0], "Piece 20"));
        Assert.Equal("Edges: text \"Show Edges\"", Play.Last(shows[1], "Edges"));
        Assert.NotNull(Play.Last(shows[1], "Piece 21"));
        Assert.Null(Play.Last(shows[1], "Board Image"));
        Assert.Equal("Image: text \"Show Image\"", Play.Last(shows[1], "Image"));
        Assert.Equal("Image: text \"Hide Image\"", Play.Last(shows[2], "Image"));
        // Scatter sends the loose Piece 00 back out to an x of size 1.4 to 1.6, while the placed
        // Piece 11 stays.
        Assert.Matches("Piece 00: at \\(-?1\\.[4-6]", Play.Last(shows[2], "Piece 00"));
        Assert.Contains("Piece 11: at (-0.40, 0.00, 0.50)", Play.Last(shows[2], "Piece 11"));
        Assert.NotNull(Play.Last(shows[2], "Pause Screen"));
        // The clock does not move while paused and moves again after Resume.
        Assert.Equal(Play.Last(shows[2], "Clock"), Play.Last(shows[3], "Clock"));
        Assert.NotEqual(Play.Last(shows[3], "Clock"), Play.Last(shows[4], "Clock"));
        Assert.NotNull(Play.Last(shows[5], "Main Menu Screen"));
    }

    [Fact]
    public void NextStartsTheFollowingImageFreshAndTheFirstAfterTheLastEvenInLoadMode()
    {
        // All three runs share this folder, so the third run resumes the board left by the second.
        string data = Host.NewDataFolder();
        string normal = Host.PlayOn(data, Play.ToSizePanel("Normal Mode", 2).Then(Play.Start).Then(Play.Solve(3, 5), "wait 1.2", "click Next", "wait 0.1", "show"));
        Host.PlayOn(data, Play.ToSizePanel("Normal Mode", 3).Then(Play.Start, "drag Piece 00 -0.8 0.4"));
        string load = Host.PlayOn(data, Play.ResumeFirst.Then(Play.Solve(3, 5), "wait 1.2", "click Next", "wait 1", "show"));

        // Piece 42 sits at (−0.80 + 4 × 0.40, 0.40 − 2 × 0.40) = (0.80, −0.40) with texture
        // Animals/3, so Next after image 2 opened image 3 on a new board.
        Assert.Contains("Piece 42: at (0.80, -0.40, -1.07) scale (0.20, 0.20, 0.50) z 0 texture Animals/3", normal);
        Assert.Null(Play.Last(Play.Shows(load)[0], "Done Screen"));
        // After image 3, Next goes to image 1: all 15 pieces are unturned, at z near −1.0 and
        // textured Animals/1.
        Assert.Equal(15, Play.Shows(load)[0].Split('\n').Count(l => l.Contains("z 0 texture Animals/1") && l.Contains("-1.0")));
    }

    [Fact]
    public void TheClockCountsUpInMinutesAndSeconds()
    {
        string output = Host.Play(Play.ToSizePanel("Normal Mode").Then(Play.Start, "wait 8", "show", "wait 60", "show"));

        // 8 s reads 0:08 and 68 s reads 1:08.
        Assert.Equal("Clock: text \"0:08\"", Play.Last(Play.Shows(output)[0], "Clock"));
        Assert.Equal("Clock: text \"1:08\"", Play.Last(Play.Shows(output)[1], "Clock"));
    }

    [Fact]
    public void TimeAttackCountsDownAndFinishingInTimeGivesACup()
    {
        string output = Host.Play(Play.ToSizePanel("Time Attack").Then("show").Then(Play.Start, "show").Then(Play.Solve(3, 5), "wait 1.2", "show", "click Menu", "wait 0.5", "show", "click FolderItem(Clone)#1", "wait 0.2", "click ImageItem(Clone)#1", "wait 0.1", "show"));
        string[] shows = Play.Shows(output);

        Assert.Equal("Star: image NotCup color (1, 1, 1, 1)", Play.Last(shows[0], "Star"));
        // In Time Attack the clock counts down and reads 0:29 just after Start.
        Assert.Equal("Clock: text \"0:29\"", Play.Last(shows[1], "Clock"));
        Assert.Equal("Star Count: text \"1\"", Play.Last(shows[2], "Star Count"));
        Assert.Equal("Icon: image Cup color (1, 1, 1, 1)", Play.Last(shows[3], "Icon"));
        Assert.Equal("Star Count: text \"1\"", Play.Last(shows[3], "Star Count"));
        Assert.Equal("Star: image Cup color (1, 1, 1, 1)", Play.Last(shows[4], "Star"));
    }

    [Fact]
    public void TimeAttackWithRotationTimesOutAndThePiecesStop()
    {
        string output = Host.Play(Play.ToSizePanel("Time Attack").Then("toggle Rotation").Then(Play.Start, "show", "wait 45", "show", "drag Piece 00 0 0", "show"));
        string[] shows = Play.Shows(output);

        Assert.Equal("Clock: text \"0:44\"", Play.Last(shows[0], "Clock"));
        Assert.Null(Play.Last(shows[0], "Time Out"));
        Assert.Equal("Clock: text \"0:00\"", Play.Last(shows[1], "Clock"));
        Assert.NotNull(Play.Last(shows[1], "Time Out"));
        // After Time Out, dragging Piece 00 leaves its line unchanged.
        Assert.Equal(Play.Last(shows[1], "Piece 00"), Play.Last(shows[2], "Piece 00"));
    }
}

/// <summary>
/// Puts these tests in the xUnit collection named engine, whose tests run one at a time, since they
/// change statics such as Time.deltaTime and the current culture.
/// </summary>
[Collection("engine")]
public class GameplayRuleTests
{
    [Fact]
    public void TheCountdownBorrowsAMinuteThenTimesOut()
    {
        // The PlayerPrefs stub reloads whenever persistentDataPath changes, so a new folder starts
        // from an empty store.
        Application.persistentDataPath = Host.NewDataFolder();
        PuzzleImagesData data = new GameObject("Init").AddComponent<PuzzleImagesData>();
        data.gameObject.AddComponent<Init>();
        // Entry 0 is 1:00 and entry 1 is 0:01; the two TomarTiempo calls below take 0 and 1.
        data.TimeAttackNormal = new[] { new TiempoM { Minutos = 1, segundos = 0 }, new TiempoM { Minutos = 0, segundos = 1 } };
        Tiempo clock = new GameObject("Timer").AddComponent<Tiempo>();
        clock.TimeOut = new GameObject("Time Out");
        // Starts inactive so that activeSelf later proves the clock turned it on.
        clock.TimeOut.SetActive(false);
        // These statics outlive earlier tests, so they are reset here.
        CreatePuzzle.rotatePieces = false;
        GameManager.StopApp = false;
        Time.deltaTime = 0.5f;

        clock.TomarTiempo(0);
        // Starting from 1:00 the countdown borrows a minute and reads 0:59, not 1:-1.
        Assert.Equal("0:59", clock.ReFormatTime());
        Assert.False(clock.TimeOut.activeSelf);

        clock.TomarTiempo(1);
        Assert.Equal("0:00", clock.ReFormatTime());
        // Once at zero a further call stays at 0:00.
        Assert.Equal("0:00", clock.ReFormatTime());
        Assert.True(clock.TimeOut.activeSelf);
        Assert.True(GameManager.StopApp);
    }

    [Fact]
    public void TheClockDropsTheFractionWhereTheDecimalSeparatorIsAComma()
    {
        Tiempo clock = new GameObject("Timer").AddComponent<Tiempo>();
        GameManager.StopApp = false;
        Time.deltaTime = 0.25f;
        clock.Tiemp = 7.5f;

        // es-ES writes 7.5 as "7,5"; both formats must still give 0:07.
        CultureInfo.CurrentCulture = new CultureInfo("es-ES");
        string up = clock.FormatTime();
        string down = clock.ReFormatTime();
        // The culture is restored before the asserts, so a failing assert leaves it reset.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Assert.Equal("0:07", up);
        Assert.Equal("0:07", down);
    }

    [Fact]
    public void AStarOrACupIsGivenOnceForEachImageAndSize()
    {
        Application.persistentDataPath = Host.NewDataFolder();
        GameManager.instance = null;
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        GameManager.currentFolderName = "Animals";
        GameManager.currentImage = "2";
        GameManager.Tokens = "1";

        // Keys join folder, image and Tokens; the repeated key must not give a second star.
        manager.FindPrefs("Animals-2-1", true);
        manager.FindPrefs("Animals-2-1", true);
        // A false second argument counts a cup under the key with the "Cups-" prefix.
        manager.FindPrefs("Cups-Animals-2-1", false);
        GameManager.Tokens = "2";
        // A new Tokens value makes a new key, so a second star is given for the same image.
        manager.FindPrefs("Animals-2-2", true);

        Assert.Equal(2, manager.saveData.stars);
        Assert.Equal(1, manager.saveData.cups);
        Assert.Equal(1, PlayerPrefs.GetInt("Cups-Animals-2-1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Animals-2-2"));
    }
}
