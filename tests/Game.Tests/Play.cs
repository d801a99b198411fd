// Each test plays the game as the start does: the house built by the example's host, typed lines as input,
// the screen as text, PlayerPrefs in a file of the test's own.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test's constructor starts the house anew, with its own screen, errors and prefs file.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly StringWriter screen = new StringWriter();
    protected readonly List<string> errors = new List<string>();
    protected readonly Driver input;
    /// <summary>
    /// The file name is unique, so options kept by one test never reach another.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid());

    protected Play()
    {
        // The path is set before the start, so the start reads this test's file.
        PlayerPrefs.path = prefs;
        // The handler is subscribed before the start, so errors logged while the house is built
        // are caught too.
        Application.logMessageReceived += Log;
        House.Start();
        input = new Driver(screen);
    }

    void Log(string message, string stack, LogType type)
    {
        // Warnings and plain logs are ignored.
        if (type == LogType.Error || type == LogType.Exception) errors.Add(message);
    }

    protected void Type(params string[] lines)
    {
        // The lines run in order, and each "wait" advances game time before the next line.
        foreach (var line in lines) input.Run(line);
    }

    /// <summary>
    /// This throws if no object has that name.
    /// </summary>
    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    // A 1v1 match online with the local player as the dad: the other machine joins, loads the rematch and spawns
    // its baby. Returns the other player.
    protected PhotonPlayer QuickMatchAsDad()
    {
        // The waits let each menu and scene load before the next step.
        Type("click QuickMatch", "wait 0.2", "click PlayAsDaddy", "wait 0.5");
        var remote = PhotonServer.AddPlayer();
        Type("wait 1.5");
        // The rematch RPC arrives on the network manager's view, as if sent by the other machine.
        PhotonServer.ReceiveRPC(Find<PhotonView>("NetworkManager"), "RematchAdd");
        Type("wait 3.5");
        return remote;
    }

    public void Dispose()
    {
        // Without unsubscribing, later tests' errors would land in this list.
        Application.logMessageReceived -= Log;
        // File.Delete does not throw when no prefs were ever written.
        File.Delete(prefs);
    }
}
