// The input device and the screen of the start: reads typed lines as keys, axes, UI clicks and waits, runs the
// player loop, and prints what the screen would show (each change of an active UI Text or Toggle, and the level
// loaded).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Driver
{
    readonly TextWriter screen;
    readonly Dictionary<Component, string> shown = new Dictionary<Component, string>();
    string level, remoteName;
    PhotonPlayer remote;
    public bool Quit;

    public Driver(TextWriter screen)
    {
        this.screen = screen;
        Application.quitting += () => Quit = true;
    }

    // hold|release|press <p1|p2> <button> ; hold|release|press <KeyCode> ; axis <name> <value> ;
    // click <object> ; type <object> <text> ; wait <seconds> ; remote join <name> ; remote say <text> ;
    // remote rpc <object> <method> ; remote leave
    public void Run(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        switch (w[0])
        {
            case "hold": Input.SetKey(Key(w), true); Frame(); break;
            case "release": Input.SetKey(Key(w), false); Frame(); break;
            case "press": Input.SetKey(Key(w), true); Frame(); Input.SetKey(Key(w), false); Frame(); break;
            case "axis": Input.SetAxis(string.Join(" ", w.Skip(1).Take(w.Length - 2)), float.Parse(w[^1], CultureInfo.InvariantCulture)); Frame(); break;
            case "click": Click(string.Join(" ", w.Skip(1))); Frame(); break;
            case "type": Find(w[1]).GetComponent<InputField>().Submit(string.Join(" ", w.Skip(2))); Frame(); break;
            case "wait":
                float seconds = float.Parse(w[1], CultureInfo.InvariantCulture);
                for (float t = 0; t < seconds - 1e-4f && !Quit; t += 1f / 60f) Frame();
                break;
            case "remote": Remote(w); Frame(); break;
            default: screen.WriteLine($"? {line}"); break;
        }
    }

    // Another player in the local player's room, through the Photon stand-in: it joins under a lobby name, says a
    // line in the chat as its RpcChat would send it, sends a parameterless RPC to an object's view, or leaves.
    void Remote(string[] w)
    {
        switch (w[1])
        {
            case "join": remote = PhotonServer.AddPlayer(); remoteName = string.Join(" ", w.Skip(2)); break;
            case "say": PhotonServer.ReceiveRPC(Find("InputField").GetComponent<PhotonView>(), "SendRPCChat", remoteName, string.Join(" ", w.Skip(2))); break;
            case "rpc": PhotonServer.ReceiveRPC(Find(w[2]).GetComponent<PhotonView>(), w[3]); break;
            case "leave": PhotonServer.RemovePlayer(remote); break;
        }
    }

    // A key of a player's controls (the button's name on Player1Input/Player2Input), or a KeyCode by name.
    static KeyCode Key(string[] w)
    {
        if (w.Length == 2) return (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
        var input = Find("Player" + w[1].Substring(1) + "Input").GetComponent<ActionInput>();
        var btn = input.btn.First(b => string.Equals(b.name, w[2], StringComparison.OrdinalIgnoreCase));
        return (KeyCode)Enum.Parse(typeof(KeyCode), btn.keycodes[0]);
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException($"nothing named {name} on screen");

    static void Click(string name)
    {
        var go = Find(name);
        if (go.GetComponent<Button>() is Button b) b.Click();
        else go.GetComponent<Toggle>().Click();
    }

    // One frame of the game, then what changed on screen.
    public void Frame()
    {
        Engine.Step();
        string now = Application.loadedLevelName;
        if (now != level) screen.WriteLine($"== {level = now} ==");
        var texts = UnityEngine.Object.FindObjectsOfType(typeof(Text)).Cast<Text>().Select(t => (c: (Component)t, s: t.text.TrimEnd('\n')));
        var toggles = UnityEngine.Object.FindObjectsOfType(typeof(Toggle)).Cast<Toggle>().Select(t => (c: (Component)t, s: t.isOn ? "[x]" : "[ ]"));
        foreach (var (c, s) in texts.Concat(toggles).ToList())
        {
            if (shown.TryGetValue(c, out string before) && before == s) continue;
            shown[c] = s;
            if (s != "") screen.WriteLine($"[{c.name}] {s}");
        }
    }
}
