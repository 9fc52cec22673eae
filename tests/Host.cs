using System;
using System.Diagnostics;
using System.IO;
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
