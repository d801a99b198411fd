/*
 * Runs one timed challenge at a time. BeginChore spawns the dad for challenge c, turns on that
 * challenge's extra object and starts the timer UI with the times of entry s. While challengeMode
 * and timeGo are set, Update adds up frame time. FinishChallenge counts completions of the current
 * challenge; at the target count it stops the clock, saves a best time and opens the done menu.
 * Retry hands c and s to a new object, then reloads "Game".
 */
using UnityEngine;
using UnityEngine.UI;
using Photon;

[System.Serializable]
public class ChallengeManager : MonoBehaviour
{
	public string[] challenges;
	public float[] challengeTimes;
	public float[] challengeCount;
	public float[] curChallengeCounts;
	public float[] challengeGoldTimes;
	public float[] challengeSilverTimes;
	public Transform[] choreSpawnPositions;
	public GameObject[] objToActivate;
	public float timer;
	public bool timeGo;
	public int selectedChallenge;
	public int currentChallenges;
	public bool challengeMode;
	public GameObject netManager;
	public GameObject timerObj;
	public GameObject challengeRetryObj;
	public GameObject dadObj;
	public GameObject inGameMenu;
	public Text curFinishedTimeObj;
	public Text recordFinishedTimeObj;

	public virtual void Awake()
	{
		// Detaching puts the manager at the scene root, so the parent's transform and active state
		// no longer affect it.
		transform.parent = null;
		netManager = GameObject.Find("NetworkManager");
	}

	public virtual void BeginChore(int c, int s)
	{
		currentChallenges = c;
		selectedChallenge = s;
		// c picks the name, spawn point and object; s picks the three times. The two can differ.
		netManager.GetComponent<PhotonNetworkManager>().PlayerChoreDad(challenges[c], string.Empty, choreSpawnPositions[c]);
		if(objToActivate[c] != null) objToActivate[c].SetActive(true);
		timeGo = true;
		timerObj.transform.parent.gameObject.SetActive(true);
		timerObj.GetComponent<TimerChallenge>().StartTimer(challengeTimes[s], challengeGoldTimes[s], challengeSilverTimes[s]);
	}

	public virtual void Update()
	{
		if(challengeMode)
		{
			if(timeGo) timer += Time.deltaTime;
		}
	}

	public virtual void FinishChallenge(int a)
	{
		if(challengeMode)
		{
			if(currentChallenges == a)
			{
				curChallengeCounts[a] += 1;

				// The count goes up by exactly 1 from 0, so a target of 1 is reached on the first
				// call. Calls after that pass the target and do not finish again.
				if(curChallengeCounts[a] == challengeCount[a])
				{
					timeGo = false;
					SetFinalScores();
					GameObject.Find("CenterBig").SendMessage("ActionDone", string.Empty);
					GameObject.Find("CenterSmall").SendMessage("ActionDone", string.Empty);
					dadObj.transform.GetChild(0).SendMessage("TurnOffPlayer");
					dadObj.transform.GetChild(0).SendMessage("ActivateWinCam");
					inGameMenu.SendMessage("ChangeToMenu", 11);
					timerObj.transform.parent.gameObject.SetActive(false);
				}
			}
		}
	}

	public virtual void SetChallengeMode(bool input)
	{
		challengeMode = input;
	}

	public virtual void Retry()
	{
		GameObject csr = Instantiate(challengeRetryObj);
		csr.GetComponent<ChallengeRetry>().SetValues(currentChallenges, selectedChallenge);
		PhotonNetwork.LoadLevel("Game");
	}

	public virtual void SetFinalScores()
	{
		// Rounds to hundredths, e.g. 12.347 becomes 1234.7, then 1235, then 12.35.
		timer = Mathf.Round(timer * 100) / 100;
		curFinishedTimeObj.text = timer.ToString();

		// The key ends in the two-digit challenge number, e.g. RecordChallengeScore00. Because the
		// default is 10000, a first finish always saves, and the score sent is in hundredths
		// (12.35 is sent as 1235).
		if(timer < PlayerPrefs.GetFloat("RecordChallengeScore" + currentChallenges.ToString("00"), 10000))
		{
			PlayerPrefs.SetFloat("RecordChallengeScore" + currentChallenges.ToString("00"), timer);
			GameObject.Find("SteamManager").SendMessage("UpdateScore", timer * 100);
		}

		recordFinishedTimeObj.text = PlayerPrefs.GetFloat("RecordChallengeScore" + currentChallenges.ToString("00")).ToString();
	}

	public virtual void Main()
	{}
}
