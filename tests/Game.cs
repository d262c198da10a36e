using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Plays the game as a player does: starts it with the README's command and types commands into it,
/// one new game a play.
/// </summary>
public static class Game
{
    public static string Play(params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process game = Process.Start(start);
        foreach (string command in commands) game.StandardInput.WriteLine(command);
        game.StandardInput.Close();
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        Assert.DoesNotContain("Exception", output);
        return output;
    }

    // The output of the last command that starts with the given text.
    public static string After(this string output, string command) => output.Substring(output.LastIndexOf("> " + command));

    public static string Line(this string output, string start) => Regex.Match(output, "^" + Regex.Escape(start) + ".*$", RegexOptions.Multiline).Value;
}
