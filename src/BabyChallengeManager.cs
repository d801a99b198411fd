/*
 * Runs one timed baby challenge at a time. BeginChore records the challenge index c and the
 * time-table index s, spawns the baby through the network manager and starts the visible timer.
 * While challengeMode and timeGo are both set, Update accumulates the time. FinishChallenge counts
 * completions for the active index, and reaching challengeCount stops the timer, stores the score
 * and shows the win state. Retry carries both indices into a new ChallengeRetry object and reloads
 * the "Game" level.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon;

[System.Serializable]
public class BabyChallengeManager : MonoBehaviour
{
	public string[] challenges;
	public float[] challengeTimes;
	public float[] challengeCount;
	public float[] curChallengeCounts;
	public float[] challengeGoldTimes;
	public float[] challengeSilverTimes;
	public int[] challengeID;
	public Transform[] choreSpawnPositions;
	public GameObject[] objToActivate;
	public float currentChallengeTime;
	public float timer;
	public float completeTime;
	public bool timeGo;
	public int choresCompleted;
	public GameObject actionText;
	public GameObject bigAction;
	public int selectedChallenge;
	public int currentChallenges;
	public bool challengeMode;
	public GameObject netManager;
	public GameObject timerObj;
	public GameObject loseMenu;
	public GameObject winMenu;
	public GameObject challengeRetryObj;
	public GameObject babyObj;
	public GameObject inGameMenu;
	public Text curFinishedTimeObj;
	public Text recordFinishedTimeObj;
	public GameObject lBoards;
	public bool isComplete;

	public virtual void Awake()
	{
		// Detaches this object so it becomes a scene root.
		transform.parent = null;
		actionText = GameObject.Find("ActionText");
		bigAction = GameObject.Find("CenterBig");
		netManager = GameObject.Find("NetworkManager");
	}

	/// <summary>
	/// c indexes challenges, choreSpawnPositions, objToActivate and the counts. s indexes the time,
	/// gold and silver arrays. Challenges 7 and 8 switch the network manager to singleplayer, and 9
	/// posts a prompt.
	/// </summary>
	public virtual void BeginChore(int c, int s)
	{
		currentChallenges = c;
		selectedChallenge = s;
		if(currentChallenges == 8 || currentChallenges == 7) GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>().curGameMode = GameMode.Singleplayer;

		if(currentChallenges == 9)
		{
			Debug.Log("here");
			GameObject.Find("CenterSmall").SendMessage("ActionDone", "Get to the Bedroom!");
		}

		netManager = GameObject.Find("NetworkManager");
		netManager.GetComponent<PhotonNetworkManager>().PlayerChoreBaby(challenges[c], string.Empty, choreSpawnPositions[c]);
		currentChallengeTime = challengeTimes[selectedChallenge];
		if(objToActivate[c] != null) objToActivate[c].SetActive(true);
		timeGo = true;
		timerObj.transform.parent.gameObject.SetActive(true);
		timerObj.GetComponent<TimerChallenge>().StartTimer(challengeTimes[s], challengeGoldTimes[s], challengeSilverTimes[s]);
	}

	/// <summary>
	/// This timer is the one scored in SetFinalScores. The TimerChallenge display runs separately.
	/// </summary>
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
			// Completions for any other challenge index are ignored. The count is compared for
			// equality, so once the target is reached, further completions don't fire the win
			// again.
			if(currentChallenges == a)
			{
				curChallengeCounts[a] += 1;

				if(curChallengeCounts[a] == challengeCount[a])
				{
					Debug.Log("challenge completed");
					isComplete = true;
					timeGo = false;
					completeTime = timer;
					SetFinalScores();
					GameObject.Find("CenterBig").SendMessage("ActionDone", string.Empty);
					GameObject.Find("CenterSmall").SendMessage("ActionDone", string.Empty);
					babyObj.transform.GetChild(0).SendMessage("TurnOffPlayer");
					babyObj.transform.GetChild(0).SendMessage("ActivateWinCam");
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
		csr.GetComponent<ChallengeRetry>().baby = true;
		PhotonNetwork.LoadLevel("Game");		
	}

	/// <summary>
	/// Rounds to hundredths, for example 12.3456 → 1234.56 → 1235 → 12.35. A record is stored when
	/// the time beats the saved value, which defaults to 10000 when missing. The key pads the index
	/// to two digits, so challenge 7 uses "RecordChallengeScore1007". A new record also sends timer
	/// × 100 (1235 here) as "UpdateScore".
	/// </summary>
	public virtual void SetFinalScores()
	{
		timer = Mathf.Round(timer * 100) / 100;
		curFinishedTimeObj.text = timer.ToString();

		if(timer < PlayerPrefs.GetFloat("RecordChallengeScore10" + currentChallenges.ToString("00"), 10000))
		{
			PlayerPrefs.SetFloat("RecordChallengeScore10" + currentChallenges.ToString("00"), timer);
			lBoards = GameObject.Find("SteamManager");
			lBoards.SendMessage("UpdateScore", timer * 100);
		}	

		recordFinishedTimeObj.text = PlayerPrefs.GetFloat("RecordChallengeScore10" + currentChallenges.ToString("00")).ToString();
	}

	public virtual void Main()
	{}
}
