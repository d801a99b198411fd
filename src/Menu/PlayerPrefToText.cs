/*
 * Each time the menu opens, shows each challenge's stored time and marks silver and gold times by
 * color. Once every listed challenge has a time, it unlocks achievement 22.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class PlayerPrefToText : MonoBehaviour
{
	public string[] prefs;
	public Text[] texts;
	public ChallengeManager cManager;
	public Color sCol;
	public Color gCol;
	public int challengeCount;
	int allChallenges;
	public GameObject achievementManager;

	// Use this for initialization
	void Start ()
	{
	}

	void OnEnable ()
	{
		challengeCount = 0;
		allChallenges = texts.Length;
		for (int i=0; i<texts.Length; i++) {
			// A missing key reads as 0, which shows as - and is not counted; prefs needs at least
			// as many keys as there are texts.
			texts [i].text = PlayerPrefs.GetFloat (prefs [i]).ToString ();
			if (PlayerPrefs.GetFloat (prefs [i], 0) == 0) {
				texts [i].text = "-";
			} else {
				challengeCount += 1;
			}
			SetColor (texts [i], i);
		}
		if (challengeCount == allChallenges) {
			achievementManager.SendMessage ("UnlockAchievement", 22);
		}
	}

	public virtual void SetColor (Text txt, int i)
	{
		// The index is the key's last two digits, so a key ending in 07 uses index 7. Gold is
		// checked second so it overrides silver, and times of 1 or less keep the current color.
		if (1 < PlayerPrefs.GetFloat (prefs [i]) && PlayerPrefs.GetFloat (prefs [i]) <= cManager.challengeSilverTimes [int.Parse (prefs [i].Substring (prefs [i].Length - 2, 2))]) {
			txt.color = sCol;
		}

		if (1 < PlayerPrefs.GetFloat (prefs [i]) && PlayerPrefs.GetFloat (prefs [i]) <= cManager.challengeGoldTimes [int.Parse (prefs [i].Substring (prefs [i].Length - 2, 2))]) {
			txt.color = gCol;
		}
	}

	public virtual void Main ()
	{
	}

}
