// Stand-in for Steam behind the "SteamManager" object: achievements, leaderboards and the persona name are
// kept in memory for the whole run, whichever level's object the game calls (Engine.Reset clears them for tests);
// a leaderboard request is answered with AddEntry rows to the ScoreObjCreater.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    public string personaName = "Player";
    public static string currentLeaderboard = "";
    public static readonly List<string> achievements = new List<string>();
    // Per leaderboard, each persona's best score (a time in hundredths of a second: lower is better).
    public static readonly Dictionary<string, Dictionary<string, int>> leaderboards = new Dictionary<string, Dictionary<string, int>>();

    static SteamManager() => Engine.Resetting += () => { currentLeaderboard = ""; achievements.Clear(); leaderboards.Clear(); };

    public void UnlockAchievement(string id)
    {
        if (!achievements.Contains(id)) achievements.Add(id);
    }

    public void ChangeLeaderboard(string leaderboard) => currentLeaderboard = leaderboard;

    public void UpdateScore(float score)
    {
        if (!leaderboards.TryGetValue(currentLeaderboard, out var scores)) leaderboards[currentLeaderboard] = scores = new Dictionary<string, int>();
        int value = Mathf.RoundToInt(score);
        if (!scores.TryGetValue(personaName, out int best) || value < best) scores[personaName] = value;
    }

    // Uses the persona name as the player's name in the game.
    public void SetName()
    {
        PlayerPrefs.SetString("LobbyName", personaName);
        PlayerPrefs.SetInt("DadNameWasSet", 1);
    }

    // The leaderboard request: the current leaderboard's rows, best first, as [name, seconds].
    public void DownloadScores()
    {
        GameObject content = Engine.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.GetComponent("ScoreObjCreater") != null);
        if (content == null) return;
        content.SendMessage("ClearScores");
        if (!leaderboards.TryGetValue(currentLeaderboard, out var scores)) return;
        foreach (var row in scores.OrderBy(s => s.Value))
            content.SendMessage("AddEntry", new[] { row.Key, (row.Value / 100f).ToString() });
    }
}
