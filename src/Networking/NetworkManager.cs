/*
 * Runs two-player matchmaking over Unity's legacy Network and MasterServer APIs. Host lists
 * requested by RequestHostList arrive in OnMasterServerEvent, and RemoveFullGames filters them
 * into finalHostList. RefreshList turns that list into GameJoiner rows, while BasicMatchmaking
 * joins the first open game or hosts one itself. When a player connects, the host spawns dadObj
 * and starts play, while the joining client spawns babyObj. The searching flag keeps the
 * BasicMatchmaking/StartMatchServer retry loop going.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class NetworkManager : MonoBehaviour 
{
	public string typeMName = "WhosYourDaddyP000001923948981273840";
	public string typePName = "WhosYourDaddyM00000192394898127384";
	public string gameName = "TestRoom1";
	public string gameNum;
	
	public GameObject dadObj;
	public GameObject babyObj;
	
	public Transform dadSpawnPos;
	public Transform babySpawnPos;
	
	public GameObject MenuObj;
	public GameObject gameStateController;
	
	public GameObject inGameMenu;
	
	public GameObject itemSpawner;
	
	public GameObject gameJoiner;
	public GameObject listObj;
	
	public Text activeGamesText;
	
	private HostData[] tempHostList = new HostData[0]; //no hosts until the master server's first list arrives
	/// <summary>
	/// Same length as tempHostList, with null in the slots of full games; stays null until
	/// RemoveFullGames first runs.
	/// </summary>
	private HostData[] finalHostList;
	
	private bool searching;
	
	/*SETUP CONNECTION OPTIONS*/
	public void Start()
	{
		MasterServer.ipAddress = "203.0.113.10";
		MasterServer.port = 23466;
		Network.natFacilitatorIP = "203.0.113.10";
		Network.natFacilitatorPort = 50005;
	}
	
	/*CREATE SERVER*/
	public void CreateGame()
	{
		// Accepts one incoming connection on port 25000 with NAT punchthrough. The listing is
		// registered under typeMName as gameName followed by the 8-digit gameNum.
		Network.InitializeServer(1, 25000, true);
		GenerateMatchName();
		MasterServer.RegisterHost(typeMName, gameName + gameNum);
		
		// Only when keys 1, 2 and 3 are all held during the call does the host spawn dad and start
		// play alone.
		if(Input.GetKey("1") && Input.GetKey("2") && Input.GetKey("3"))
		{
			MenuObj.SendMessage("CloseMenu");
			
			Network.Instantiate(dadObj, dadSpawnPos.position, dadSpawnPos.rotation, 0);
			gameStateController.SendMessage("StartClocks");
			
			itemSpawner.SendMessage("NetworkSpawnObjects");
		}
	}
	
	public void ChangeName(string input)
	{
		gameName = input;
	}
	
	/*REFRESH LISTS*/
	public IEnumerator RefreshList()
	{
		RefreshMatchHostList();
		print("Refreshing List...");
		// Waits a fixed 0.5 s for the host-list reply; a late reply leaves the previous
		// tempHostList in use.
		yield return new WaitForSeconds(0.5f);
		
		foreach(Transform child in listObj.transform)
		{
			Destroy(child.gameObject);
		}
		
		RemoveFullGames();
		
		int gameCount = 0;
		for(int i = 0; i < finalHostList.Length; i++)
		{
			if(finalHostList[i] != null)
			{
				GameObject tempJoiner = Instantiate(gameJoiner);
				tempJoiner.transform.SetParent(listObj.transform, false);
				
				// gameCount grows only for shown rows, so full games leave no gaps: the third
				// shown row sits at y = -150.
				tempJoiner.transform.localPosition = new Vector3(0, (0 - (gameCount * 75)), 0);
				
				tempJoiner.SendMessage("SetName", finalHostList[i].gameName);
				tempJoiner.SendMessage("SetHostData", finalHostList[i]);
				gameCount++;
			}
		}
		
		// Counts every listed host, full ones included, padded to five digits, so 7 shows as
		// "00007".
		activeGamesText.text = tempHostList.Length.ToString("00000");
	}
	
	/*LEGACY*/
	/*STARTS A MATCH OR JOINS A MATCH*/
	public IEnumerator StartMatchServer()
	{
		Network.InitializeServer(1, 25000, true);
		GenerateMatchName();
		MasterServer.RegisterHost(typeMName, gameName + gameNum);
		
		if(Input.GetKey("1") && Input.GetKey("2") && Input.GetKey("3"))
		{
			searching = false;
			
			MenuObj.SendMessage("ChangeToMenu", 3);
			
			yield return new WaitForSeconds(3f);
			
			Network.Instantiate(dadObj, dadSpawnPos.position, dadSpawnPos.rotation, 0);
			gameStateController.SendMessage("StartClocks");
			
			itemSpawner.SendMessage("NetworkSpawnObjects");
		}
		else
		{
			// If nobody has connected after a random 4 to 5 s wait, the host gives up and
			// BasicMatchmaking searches again. That loop ends once searching is false, which
			// OnPlayerConnected sets.
			float timer = UnityEngine.Random.Range(4f, 5f);
			yield return new WaitForSeconds(timer);
			
			if(Network.connections.Length < 1)
			{
				DisconnectGame();
				StartCoroutine("BasicMatchmaking");
			}
		}
	}
	
	public void JoinServer(HostData hostData)
	{
		Network.Connect(hostData);
	}
	
	public void JoinProtectedServer(HostData hostData, string pass)
	{
		Network.Connect(hostData, pass);
	}
	
	/*UPDATES HOST LIST*/
	public void RefreshPrivateHostList()
	{
		MasterServer.RequestHostList(typePName);
	}
	
	public void RefreshMatchHostList()
	{
		MasterServer.RequestHostList(typeMName);
	}
	
	public void OnMasterServerEvent(MasterServerEvent msEvent)
	{
		if(msEvent == MasterServerEvent.HostListReceived)
		{
			tempHostList = MasterServer.PollHostList();
		}
	}
	
	public void RemoveFullGames()
	{
		if(tempHostList != null)
		{
			finalHostList = new HostData[tempHostList.Length];
			
			if(tempHostList.Length > 0)
			{
				print(tempHostList[0]);
			}
			
			for(int i = 0; i < tempHostList.Length; i++)
			{
				// A game counts as full once connectedPlayers reaches playerLimit; with 1 of 1 the
				// slot stays null.
				if(tempHostList[i].connectedPlayers < tempHostList[i].playerLimit)
				{
					finalHostList[i] = tempHostList[i];
				}
				else
				{
					if(finalHostList[i] != null)
					{
						finalHostList[i] = null;
					}
				}
			}
		}
	}
	
	/*GENERATED EVENTS*/
	public IEnumerator OnConnectedToServer()
	{
		MenuObj.SendMessage("ChangeToMenu", 3);
		
		yield return new WaitForSeconds(3f);
		
		// The joining client plays babyObj, spawned after the 3 s menu change; the host spawns
		// dadObj in OnPlayerConnected.
		Network.Instantiate(babyObj, babySpawnPos.position, Quaternion.identity, 0);
		gameStateController.SendMessage("StartClocks");
	}
	
	public IEnumerator OnPlayerConnected()
	{
		searching = false;
		MenuObj.SendMessage("ChangeToMenu", 3);
		
		yield return new WaitForSeconds(3f);
		
		Network.Instantiate(dadObj, dadSpawnPos.position, Quaternion.identity, 0);
		gameStateController.SendMessage("StartClocks");
		
		itemSpawner.SendMessage("NetworkSpawnObjects");
	}
	
	public void OnPlayerDisconnected()
	{
		// GameObject.Find returns only active objects, and a missing camera is skipped. The bool
		// sent to TurnOffPlayer here is the opposite of the one OnDisconnectedFromServer sends for
		// the same camera.
		GameObject baby = GameObject.Find("BabyCam");
		GameObject dad = GameObject.Find("DadCam");
		
		if(baby)
		{
			baby.SendMessage("TurnOffPlayer", false);
			baby.GetComponent<NetworkMovement>().enabled = false;
			baby.transform.parent.GetComponent<NetworkMovement>().enabled = false;
		}
		
		if(dad)
		{
			dad.SendMessage("TurnOffPlayer", true);
			dad.GetComponent<NetworkMovement>().enabled = false;
			dad.transform.parent.GetComponent<NetworkMovement>().enabled = false;
		}
		
		inGameMenu.SendMessage("ChangeToMenu", 3);
		
		DisconnectGame();
	}
	
	public void OnDisconnectedFromServer()
	{
		if(Network.isClient)
		{
			GameObject baby = GameObject.Find("BabyCam");
			GameObject dad = GameObject.Find("DadCam");
			
			if(baby)
			{
				baby.SendMessage("TurnOffPlayer", true);
				baby.GetComponent<NetworkMovement>().enabled = false;
				baby.transform.parent.GetComponent<NetworkMovement>().enabled = false;
			}
			
			if(dad)
			{
				dad.SendMessage("TurnOffPlayer", false);
				dad.GetComponent<NetworkMovement>().enabled = false;
				dad.transform.parent.GetComponent<NetworkMovement>().enabled = false;
			}
			
			inGameMenu.SendMessage("ChangeToMenu", 3);
		}
	}
	
	/*USER OPTIONS*/
	public void GenerateMatchName()
	{
		// Integer Random.Range excludes the upper bound, so values run from 0 to 99999998. Each is
		// padded to exactly 8 digits, so 4217 becomes "00004217", the suffix GameJoiner.SetName
		// strips.
		gameNum = UnityEngine.Random.Range(0, 99999999).ToString("00000000");
	}
	
	public void DisconnectGame()
	{
		Network.Disconnect();
		MasterServer.UnregisterHost();
	}
	
	public void ToggleSearching()
	{
		searching = !searching;
	}
	
	/*MATCHMAKING*/
	/*RECORDS ALL HOSTS, TESTS JOINING 1st, THEN STARTS A SERVER IF NO SERVERS FOUND*/
	public IEnumerator BasicMatchmaking()
	{
		RefreshMatchHostList();
		print("Searching...");
		
		// The list request goes out even when searching is off, but the search then stops before
		// joining or hosting.
		if(searching == false)
		{
			yield break;
		}
		
		yield return new WaitForSeconds(1f);
		
		//TAKES OUT FULL GAMES AND PUTS IN A CONDENSED LIST
		RemoveFullGames();
		
		// Joins the first non-full host in list order and stops; if there is none, it hosts
		// through StartMatchServer instead.
		for(int i = 0; i < finalHostList.Length; i++)
		{
			if(finalHostList[i] != null)
			{
				JoinServer(finalHostList[i]);
				yield break;
			}
		}
		
		StartCoroutine(StartMatchServer());
	}
}
