using System;
using System.IO;
using Xunit;

public class GameTests
{
    static string[] Play(string moves)
    {
        // PlayerPrefs is static, so clearing it stops levels unlocked in one test from carrying
        // into the next.
        UnityEngine.PlayerPrefs.DeleteAll();
        StringWriter output = new();
        Console.SetIn(new StringReader(moves.Replace(", ", "\n")));
        Console.SetOut(output);
        Program.Main();
        return output.ToString().Split('\n');
    }

    [Fact]
    public void Menu()
    {
        string[] lines = Play("press 2, press 1, cross FinishLine, wait 2, press Menu");
        Assert.Equal("Menu: 1 \"1\", 2 \"2\" (locked), 3 \"3\" (locked)", lines[0]);
        Assert.Equal("can't press 2", lines[1]);
        Assert.Equal("Menu: 1 \"1\", 2 \"2\", 3 \"3\" (locked)", lines[7]);
    }

    [Fact]
    public void CountdownAndEscape()
    {
        string[] lines = Play("press 1, wait 3, cross StartLine, wait 2, escape");
        // The timer stays at 01:00 until the start line is crossed, shows 00:58 two seconds later,
        // and is back at 01:00 after escape.
        Assert.Contains("\"01:00\"", lines[2]);
        Assert.Contains("\"00:58\"", lines[4]);
        Assert.Contains("\"01:00\"", lines[5]);
    }

    [Fact]
    public void WinAndNext()
    {
        string[] lines = Play("press 1, cross StartLine, cross FinishLine, wait 1, wait 1, press Next");
        Assert.EndsWith("\"01:00\", Car, StartLine, FinishLine", lines[4]);
        Assert.Equal("(interstitial ad)", lines[5]);
        Assert.Equal("Race1: LevelManager, Car, StartLine, FinishLine, WinPanel, Next, Menu", lines[6]);
        Assert.StartsWith("Race2:", lines[7]);
    }

    [Fact]
    public void LoseAndRestart()
    {
        // Waiting 62 s, past race 1's 60 s limit, ends in the lose panel with the car stopped.
        // After Restart the timer shows 01:00 and the car is no longer stopped.
        string[] lines = Play("press 1, cross StartLine, wait 62, press Restart");
        Assert.EndsWith("Car (stopped), StartLine, FinishLine, LosePanel, Restart, Menu", lines[4]);
        Assert.Contains("\"01:00\", Car,", lines[5]);
    }
}
