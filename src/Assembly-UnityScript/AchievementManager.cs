/*
 * Tracks progress counters for each achievement in PlayerPrefs, keyed by the achievement's name.
 * When a counter reaches that achievement's unlockedValue, it sets a numbered flag key and sends
 * the unlock to the scene object named SteamManager. UpdateAchievement, AddToAchievement and
 * AddOneToAchievement all lead into UnlockAchievement. Flag keys use the array position plus one,
 * so entry 0 maps to "ACHIEVEMENT_001", and trophies[i] is shown from that same flag.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Achievement
{
    public string name;
    /// <summary>
    /// Threshold the stored counter must reach or pass to trigger an unlock.
    /// </summary>
    public int unlockedValue;
}

[Serializable]
public class AchievementManager : MonoBehaviour
{
    public Achievement[] achievements;
    public GameObject steamManager;
    public GameObject[] trophies;

    public virtual void Start()
    {
        ShowTrophies();
    }

    public virtual void UpdateAchievement(int input, int value)
    {
        // Overwrites the counter instead of adding to it. The threshold check runs on every call,
        // so a value already at or above it sends the unlock again.
        PlayerPrefs.SetInt(achievements[input].name, value);
        if (PlayerPrefs.GetInt(achievements[input].name) >= achievements[input].unlockedValue)
        {
            UnlockAchievement(input);
        }
    }

    public virtual void AddToAchievement(int input, int value)
    {
        print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Added: ", value), " to: "), achievements[input].name));
        // A missing key reads as 0, so the first call with value 3 stores 3.
        PlayerPrefs.SetInt(achievements[input].name, PlayerPrefs.GetInt(achievements[input].name) + value);
        if (PlayerPrefs.GetInt(achievements[input].name) >= achievements[input].unlockedValue)
        {
            UnlockAchievement(input);
        }
    }

    public virtual void AddOneToAchievement(int input)
    {
        print(RuntimeServices.op_Addition("Added: 1 to: ", achievements[input].name));
        PlayerPrefs.SetInt(achievements[input].name, PlayerPrefs.GetInt(achievements[input].name) + 1);
        if (PlayerPrefs.GetInt(achievements[input].name) >= achievements[input].unlockedValue)
        {
            UnlockAchievement(input);
        }
    }

    public virtual void UnlockAchievement(int input)
    {
        // The flag name pads input+1 to three digits: input 11 gives "ACHIEVEMENT_012".
        PlayerPrefs.SetInt(RuntimeServices.op_Addition("ACHIEVEMENT_", (input + 1).ToString("000")), 1);
        print(RuntimeServices.op_Addition("ACHIEVEMENT_", (input + 1).ToString("000")));
        print(RuntimeServices.op_Addition("Achievement Unlocked: ", achievements[input].name));
        steamManager = GameObject.Find("SteamManager");
        steamManager.SendMessage("UnlockAchievement", RuntimeServices.op_Addition("ACHIEVEMENT_", (input + 1).ToString("000")));
    }

    public virtual void ClearAchievements()
    {
        // Covers the fixed range of flags 001 through 025, whatever the length of the achievements
        // array.
        for (int i = 0; i < 25; i++)
        {
            PlayerPrefs.SetInt(RuntimeServices.op_Addition("ACHIEVEMENT_", (i + 1).ToString("000")), 0);
        }
    }

    public virtual void UnlockAchievements()
    {
        for (int i = 0; i < 25; i++)
        {
            PlayerPrefs.SetInt(RuntimeServices.op_Addition("ACHIEVEMENT_", (i + 1).ToString("000")), 1);
        }
    }

    public virtual void ShowTrophies()
    {
        for (int i = 0; i < trophies.Length; i++)
        {
            trophies[i].SetActive(PlayerPrefs.GetInt(RuntimeServices.op_Addition("ACHIEVEMENT_", (i + 1).ToString("000")), 0) == 1);
        }
    }
}
