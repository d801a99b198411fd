/*
 * Tracks a pool-skimming chore. PoolTrigger calls AddDish and SubtractDish as pool objects enter
 * and leave, and CheckIfDone marks the chore complete once the count drops to zero or below. Start
 * must run first, because it looks up the UI action objects and the network manager by name.
 * Announcements and rewards happen only on the client whose manager reports isDad. When a
 * ChallengeManager exists, the chore finishes that challenge instead.
 */
using System;

[Serializable]
public class PoolChore : UnityEngine.MonoBehaviour
{
	public int curPoolObjCount;

	public int totalObjsForComplete;

	public bool isDone;

	public UnityEngine.GameObject gSC;

	public int choreNumber;

	public bool isChore;

	public string smallActionMessage;

	public int challengeId;

	private bool choreStarted;

	private UnityEngine.GameObject bigAction;

	private UnityEngine.GameObject smallAction;

	private UnityEngine.GameObject smallerAction;

	private PhotonNetworkManager netManager;

	public PoolChore()
	{
		smallActionMessage = "Skim the pool!";
	}

	public virtual void Start()
	{
		gSC = UnityEngine.GameObject.Find("GameStateController");
		bigAction = UnityEngine.GameObject.Find("CenterBig");
		smallAction = UnityEngine.GameObject.Find("CenterSmall");
		smallerAction = UnityEngine.GameObject.Find("CenterSmaller");
		netManager = UnityEngine.GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
	}

	public virtual void AddDish()
	{
		curPoolObjCount++;
		CheckIfDone(null);
	}

	public virtual void SubtractDish(string choreDoer)
	{
		// choreStarted ensures the start banner appears only once, on the first removal.
		if (!choreStarted && netManager.isDad && UnityEngine.GameObject.Find("ChallengeManager") == null)
		{
			bigAction.SendMessage("ActionDone", "Chore Started");
			smallAction.SendMessage("ActionDone", smallActionMessage);
			bigAction.SendMessage("PlaySound", 0);
			choreStarted = true;
		}
		curPoolObjCount--;
		CheckIfDone(choreDoer);
	}

	public virtual void StartChore(int input)
	{
		choreNumber = input;
		isChore = true;
	}

	public virtual void CheckIfDone(string choreDoer)
	{
		// isDone latches, so completion runs once even if the count keeps changing.
		if (curPoolObjCount <= 0 && !isDone)
		{
			isDone = true;
			if (netManager.isDad)
			{
				if (UnityEngine.GameObject.Find("ChallengeManager") == null)
				{
					bigAction.SendMessage("ActionDone", "Chore Completed");
					bigAction.SendMessage("PlaySound", 0);
					UnityEngine.GameObject doer = UnityEngine.GameObject.Find(choreDoer);
					PhotonView view = doer.GetComponent<PhotonView>();
					// Only the client that owns the doer's view grants the power-up.
					if (view.owner.ID == PhotonNetwork.player.ID)
					{
						UnityEngine.GameObject.Find(choreDoer).SendMessage("RandomPowerUp");
					}
				}
				else
				{
					UnityEngine.GameObject.Find("ChallengeManager").GetComponent<ChallengeManager>().FinishChallenge(challengeId);
					// Completion is announced here only if no ChallengeManager is found after the
					// challenge finishes.
					if (UnityEngine.GameObject.Find("ChallengeManager") == null)
					{
						bigAction.SendMessage("ActionDone", "Chore Completed");
						netManager.playerObj.SendMessage("RandomPowerUp");
						bigAction.SendMessage("PlaySound", 0);
					}
				}
			}
			// Removing the trigger stops any further count changes from this pool.
			UnityEngine.Object.Destroy(GetComponent<PoolTrigger>());
		}
	}
}
