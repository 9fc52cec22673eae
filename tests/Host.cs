using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>
/// Runs the built host in its own process on a data folder, as a player would: commands in, what
/// it prints out.
/// </summary>
public static class Host
{
    public static string NewDataFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "puzzle-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static string PlayOn(string dataFolder, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\" \"" + dataFolder + "\"")
        {
            RedirectStandardInput = true,
            StandardInputEncoding = new UTF8Encoding(false),
            RedirectStandardOutput = true,
            UseShellExecute = false
        };
        using (Process host = Process.Start(start))
        {
            host.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
            host.StandardInput.Close();
            string output = host.StandardOutput.ReadToEnd();
            host.WaitForExit();
            return output;
        }
    }

    public static string Play(params string[] commands) => PlayOn(NewDataFolder(), commands);
}

/// <summary>
/// Command lists that the tests share, and reading what `show` printed.
/// </summary>
public static class Play
{
    /// <summary>
    /// From the start to the size panel of an image of Animals, in the mode of the button.
    /// </summary>
    public static string[] ToSizePanel(string modeButton, int image = 1) =>
        new[] { "wait 3", "click " + modeButton, "wait 1", "click FolderItem(Clone)#1", "wait 0.2", "click ImageItem(Clone)#" + image, "wait 0.2" };

    /// <summary>
    /// Starts the puzzle (the first press shows an ad) and waits for the scatter.
    /// </summary>
    public static readonly string[] Start = { "click Start", "wait 0.1", "click Start", "wait 1" };

    /// <summary>
    /// From the start to the first saved game of Load Data, resumed (the first press shows an ad).
    /// </summary>
    public static readonly string[] ResumeFirst = { "wait 3", "click Load Data", "wait 1", "click ImageItem(Clone)#1", "wait 0.1", "click ImageItem(Clone)#1", "wait 1" };

    public static string[] Solve(int rows, int columns)
    {
        System.Collections.Generic.List<string> drags = new System.Collections.Generic.List<string>();
        for (int r = 0; r < rows; r++)
        {
            for (int c = 0; c < columns; c++)
            {
                drags.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "drag Piece {0}{1} {2} {3}", c, r, -1 + 2f / columns * (c + 0.5f), 0.6f - 1.2f / rows * (r + 0.5f)));
            }
        }
        return drags.ToArray();
    }

    public static string[] Then(this string[] first, params string[] more) => first.Concat(more).ToArray();

    public static string[] Then(this string[] first, string[] more, params string[] rest) => first.Concat(more).Concat(rest).ToArray();

    /// <summary>
    /// What each `show` printed, in order.
    /// </summary>
    public static string[] Shows(string output) => output.Split("\nGameManager\n").Skip(1).ToArray();

    /// <summary>
    /// The z angle that `show` printed for the object.
    /// </summary>
    public static int Angle(string show, string name) => int.Parse(Last(show, name).Split(" z ")[1].Split(' ')[0]);

    /// <summary>
    /// The last line that `show` printed for the object, without its indent; null if none.
    /// </summary>
    public static string Last(string output, string name) =>
        output.Split('\n').Select(l => l.Trim()).LastOrDefault(l => l == name || l.StartsWith(name + ":"));
}
