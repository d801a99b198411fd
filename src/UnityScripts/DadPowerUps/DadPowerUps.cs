/*
 * Tracks one player's damage, score and granted power-ups, and keeps each copy in step across
 * clients through Photon RPCs. Each damage entry point broadcasts an RPC only while connected, and
 * each RPC raises health. Health therefore counts up from 0, and Update calls Dead once it reaches
 * 100. Power-ups come from three parallel arrays of method names, display names and descriptions,
 * and unlockedPowers records which indexes were already granted. Start must run first, because it
 * caches the scene objects that the other methods message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using System.Linq;
using UnityEngine.UI;

[Serializable]
public class DadPowerUps : MonoBehaviour
{
	public SkinnedMeshRenderer model;
	public PhotonView netView;
	public Material seeThroughBabyMat;
	public string[] powerUpRewards;
	public string[] powerUpNames;
	public string[] powerUpDescriptions;
	/// <summary>
	/// Holds one flag per powerUpRewards entry and is sized in Start. powerUpNames and
	/// powerUpDescriptions are read at the same index, so each needs at least that many entries.
	/// </summary>
	private bool[] unlockedPowers;
	private GameObject bigAction;
	private GameObject smallAction;
	private GameObject smallerAction;
	public int score = 0;
	public Text scoreText;
	public GameObject scoreScreen;
	public PhotonNetworkManager netManager;
	/// <summary>
	/// Counts damage taken, not health left: 0 means unhurt, and 100 or more leads to Dead.
	/// </summary>
	public float health = 0;
	public bool dead;
	public Image healthObj;
	public Color healthyCol;
	public Color dyingCol;

	public virtual void Start()
	{
		netView = gameObject.GetComponent<PhotonView>();
		bigAction = GameObject.Find("CenterBig");
		smallAction = GameObject.Find("CenterSmall");
		smallerAction = GameObject.Find("CenterSmaller");
		unlockedPowers = new bool[powerUpRewards.Length];
		if (GameObject.Find("ScoreText"))
		{
			scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
		}
		netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
		// Only the locally owned view claims the health bar, and only in game mode 4 when none was
		// assigned.
		if (gameObject.GetComponent<PhotonView>().isMine && healthObj == null && GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>().curGameMode == 4)
		{
			healthObj = GameObject.Find("HealthObj").GetComponent<Image>();
			healthObj.enabled = true;
		}
	}

	public virtual void Update()
	{
		// The dead flag keeps later frames from calling Dead again once health stays at 100 or
		// more.
		if (!(health < 100) && !(dead))
		{
			Dead();
		}
		if (healthObj)
		{
			// With health 25, the bar is tinted a quarter of the way from healthyCol to dyingCol
			// and is 75% full.
			healthObj.color = Color.Lerp(healthyCol, dyingCol, health / 100f);
			healthObj.fillAmount = 1 - health / 100f;
		}
	}
	public virtual void  Dead()
	{
		if (!dead)
		{
		 	dead = true;
		 	// Relies on child 1 carrying a TasedEffect.
		 	gameObject.transform.GetChild(1).gameObject.GetComponent<TasedEffect>().SuperTased();
		 	GameObject.Find("GameStateController").SendMessage("BabyWins");
		}
	}
	public virtual void  PeekABoo()
	{
		netView.RPC("RPCPeekABoo", PhotonTargets.All, new object[] {  });
	}
	
	public virtual void  BatDad()
	{
		var baby = GameObject.Find("GameStateController").GetComponent<GameStateController>().babyObjs;
		GameObject[] batDadBaby = new GameObject[baby.Count];
		int i = 0;
		while (i < baby.Count)
		{
			// Uses a fixed path into each baby: child 1, then its child 4.
			batDadBaby[i] = baby[i].transform.GetChild(1).GetChild(4).gameObject;
			if (batDadBaby[i] != null)
			{
				batDadBaby[i].GetComponent<Renderer>().material = seeThroughBabyMat;
				batDadBaby[i].SendMessage("SetAsSee");
			}
			i++;
		}
	}

	public virtual void  SayMomma()
	{
		var grabs = GameObject.FindGameObjectsWithTag("Grab");
		var i = 0;
		foreach (GameObject t in grabs)
		{
			// Only grab objects on layer 11 or 2 change. i advances with the loop, so grabs[i] is
			// the current t.
			if (grabs[i].layer == 11 || grabs[i].layer == 2)
			{
				grabs[i].SendMessage("ChangeMaterials");
			}
			i++;
		}
	}

	public virtual void  DadBod()
	{
		var dadBods = GameObject.FindGameObjectsWithTag("DadBod");
		var i = 0;
		foreach (GameObject t in dadBods)
		{
			dadBods[i].layer = 11;
			dadBods[i].GetComponent<Grab>().startLayer = 11;
			dadBods[i].GetComponent<Rigidbody>().isKinematic = false;
			dadBods[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			// Untagged objects are not found again, so a second DadBod call converts nothing.
			dadBods[i].tag = "Untagged";
			i++;
		}
	}

	public virtual void  MasterCook()
	{
		smallAction.SendMessage("ActionDone", RuntimeServices.op_Addition("Power up earned: ", "Master Cook"));
		smallerAction.SendMessage("ActionDone", "All food heals double!");
		var baby = GameObject.Find("GameStateController").GetComponent<GameStateController>().babyObjs;
		var i = 0;
		while (i < baby.Count)
		{
			// Sent through each baby's own PhotonView to all clients, so every copy of that baby
			// uses a heal amount of 40.
			baby[i].GetComponent<PhotonView>().RPC("ChangeHealAmt", PhotonTargets.All, new object[]{40.0f});
			i++;
		}
	}

	public virtual IEnumerator RandomPowerUp()
	{
		// The int overload excludes the upper bound, so any valid index can be drawn.
		var rand = UnityEngine.Random.Range(0, powerUpRewards.Length);
		if (netManager.curGameMode == 3 && rand == 1)
		{
			// In game mode 3, index 1 is redrawn until another index comes up, waiting one frame
			// between tries.
			while (rand == 1)
			{
				rand = UnityEngine.Random.Range(0, powerUpRewards.Length);
				yield return null;
			}
		}
		if (!unlockedPowers[rand])
		{
			// Starts the reward by method name, so each powerUpRewards entry must name a coroutine
			// method on this component.
			StartCoroutine(powerUpRewards[rand]);
			smallAction.SendMessage("ActionDone", RuntimeServices.op_Addition("Power up earned: ", powerUpNames[rand]));
			smallerAction.SendMessage("ActionDone", powerUpDescriptions[rand]);
			unlockedPowers[rand] = true;
		}
		else if (unlockedPowers.Count(p => !p) > (netManager.curGameMode == 3 && !unlockedPowers[1] ? 1 : 0))
		{
			// A retry happens only while a drawable power is still locked, and in mode 3 a locked
			// index 1 does not count. With five powers in mode 3 and only index 1 locked, the test
			// is 1 > 1, so the search ends.
			StartCoroutine("RandomPowerUp");
		}
	}

	public virtual void TestPowerUp(int input)
	{
		// input must be a valid index, and an already granted power falls back to a random draw.
		if (!unlockedPowers[input])
		{
			StartCoroutine(powerUpRewards[input]);
			smallAction.SendMessage("ActionDone", RuntimeServices.op_Addition("Power up earned: ", powerUpNames[input]));
			smallerAction.SendMessage("ActionDone", powerUpDescriptions[input]);
			unlockedPowers[input] = true;
		}
		else
		{
			StartCoroutine("RandomPowerUp");
		}
	}

	[PunRPC]
	public virtual void RPCPeekABoo()
	{
		model.enabled = false;
	}

	public virtual void ChangeScore(int amount)
	{
		// Sent to all clients, so every copy of this player adds the same amount.
		netView.RPC("RPCChangeScore", PhotonTargets.All, new object[]{amount});
	}

	[PunRPC]
	public virtual void RPCChangeScore(int amount)
	{
		// Looked up on each call, so the scoreboard refreshes whenever one exists in the scene.
		scoreScreen = GameObject.Find("AllScores");
		score += amount;
		// Each client keeps its own total, but only the owner shows it. Adding an empty string
		// turns the int into text.
		if (netView.isMine && scoreText != null)
		{
			scoreText.text = RuntimeServices.op_Addition(score, string.Empty);
		}
		if (scoreScreen != null)
		{
			scoreScreen.SendMessage("UpdateScoreBoard");
		}
	}

	public virtual void DisplayComplete()
	{
		bigAction.SendMessage("ActionDone", "Chore Completed");
		bigAction.SendMessage("PlaySound", 0);
	}

	public virtual void trapDamage()
	{
		// Damage is sent only while connected, so these calls do nothing offline.
		if (PhotonNetwork.connected)
		{
			GetComponent<PhotonView>().RPC("RPCTrapDamage", PhotonTargets.All, new object[]{});
		}
	}

	[PunRPC]
	public virtual void RPCTrapDamage()
	{
		// Each damage RPC adds a fixed amount on every client: 2.5 here, 15 for sword or hammer, 4
		// for a cannon ball and 5 for a punch.
		health += 2.5f;
	}
	
	public virtual void Sworded()
	{
		if (PhotonNetwork.connected)
		{
			GetComponent<PhotonView>().RPC("SwordedRPC", PhotonTargets.All, new object[]{});
		}
	}

	[PunRPC]
	public virtual void SwordedRPC()
	{
		health += 15f;
	}
	
	public virtual void Hammered()
	{
		if (PhotonNetwork.connected)
		{
			GetComponent<PhotonView>().RPC("HammeredRPC", PhotonTargets.All, new object[]{});
		}
	}

	[PunRPC]
	public virtual void HammeredRPC()
	{
		health += 15f;
	}

	public virtual void CannonBallBlasted()
	{
		if (PhotonNetwork.connected)
		{
			GetComponent<PhotonView>().RPC("CannonBallBlastedRPC", PhotonTargets.All, new object[]{});
		}
	}

	[PunRPC]
	public virtual void CannonBallBlastedRPC()
	{
		health += 4f;
	}

	public virtual void PunchBaby(Vector3 dir)
	{
		if (PhotonNetwork.connected)
		{
			GetComponent<PhotonView>().RPC("PunchBabyRPC", PhotonTargets.All, new object[]{dir});
		}
	}
	
	[PunRPC]
	public virtual void PunchBabyRPC(Vector3 dir)
	{
		// The knock-back keeps the hit direction's x and z, takes this object's own height as y,
		// and uses strength 15.
		GetComponent<ImpactReceiver>().AddImpact(new Vector3(dir.x, transform.position.y, dir.z), 15f);
		health += 5f;
	}

	public virtual void PoisonDad()
	{
		if (PhotonNetwork.connected)
		{
			GetComponent<PhotonView>().RPC("PoisonDadRPC", PhotonTargets.All, new object[]{});
		}
	}
	
	[PunRPC]
	public virtual void PoisonDadRPC()
	{
		// So small that about 3000 poison calls take health from 0 to 100.
		health += 0.0333333f;
	}
	
	public virtual void Main()
	{
	}
}
