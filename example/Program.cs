// The start: hosts the game on the stand-ins as Unity would, from the main menu, with typed lines as the input
// device (see README.md for what to type).
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        var driver = new Driver(System.Console.Out);
        Application.logMessageReceived += (message, stack, type) =>
        {
            if (type == LogType.Error || type == LogType.Exception) System.Console.Error.WriteLine($"{type}: {message}");
        };
        House.Start();
        driver.Frame();
        string line;
        while (!driver.Quit && (line = System.Console.ReadLine()) != null)
        {
            try { driver.Run(line); }
            catch (ArgumentException e) { System.Console.WriteLine($"? {e.Message}"); }
        }
        PlayerPrefs.Save();
    }
}
