/*
 * Runs the path from main menu to a running match for a Unity game built on Photon PUN. It
 * connects, joins lobbies, lists and filters rooms, and creates public, password-named private and
 * local split-screen rooms. When a match starts, it spawns each client's character and wires that
 * character's input, camera, audio and HUD. The int curGameMode is the switch most steps read: 0
 * is the two-player match made by CreateGame, and 1 to 4 are the FG, THG, TGD and DNM modes, whose
 * room names start with those prefixes. Photon callbacks set the order of events: OnJoinedLobby
 * creates or joins a room, OnJoinedRoom and OnPhotonPlayerConnected fill the lobby lists, and the
 * master client counts rematch votes before it broadcasts the spawn RPC for the current mode.
 * isDad and gameStarted are per-client state that the spawn methods write and later calls read to
 * pick a role.
 */
using UnityEngine ;
using System.Collections;
using System.Collections.Generic ;
using UnityEngine.UI; 
using UnityStandardAssets.Characters.FirstPerson ;
using System;

[Serializable]
public class PhotonNetworkManager : MonoBehaviour    
{

	public string typeMName = "WhosYourDaddyP000001923948981273840" ;
	public string typePName = "WhosYourDaddyM00000192394898127384" ;
	public string gameName = "TestRoom1" ;
	/// <summary>
	/// Eight-digit random suffix written by GenerateGameName and appended to every room name
	/// created here. For example, gameName "TestRoom1" with gameNum "00000042" gives
	/// "TestRoom100000042".
	/// </summary>
	public string gameNum ; 
	public GameObject dadObj ;
	public GameObject babyObj ;
	public Transform dadSpawnPos ;
	public Transform babySpawnPos ;
	/// <summary>
	/// PlayerSpawnHungryBaby indexes this array by the player's rank in the room, so it needs at
	/// least as many entries as a THG room can hold players.
	/// </summary>
	public Transform[] hungryGamesSpawnPos ;
	public GameObject hungryGamesObj ;
	public bool allowSpectate = true ; 
	public GameObject menuObj ;
	public GameObject hgItemSpawner ; 
	public GameObject gameStateController ; 
	public GameObject inGameMenu ; 
	public GameObject itemSpawner ; 
	public GameObject gameJoiner ; 
	public GameObject listObj ; 
	public Text activeGamesText ; 
	/// <summary>
	/// Assigned in Start from the PhotonView on this object, so every netView.RPC call in this
	/// class needs Start to have run first.
	/// </summary>
	public PhotonView netView ;
	/// <summary>
	/// Counts the RematchAdd calls this client has received, and is compared against the room's
	/// current player count.
	/// </summary>
	public int rmCount ; 
	/// <summary>
	/// This client's current role. RespawnPlayers and RespawnLotsOfPlayers read it to choose which
	/// character to spawn, and each spawn method overwrites it with the role it just spawned.
	/// </summary>
	public bool isDad ;
	public GameObject rematcher ;
	public RectTransform scrollSize ;
	public GameObject fader ; 
	public string version ;
	public bool devCommands ; 

	//PRIVATE GAME STUFF
	public string curLobby ;
	/// <summary>
	/// Password typed when creating a private room. privateJoinPass below is the one typed when
	/// joining. Both are padded with "X" to at least 12 characters before hashing, so the two sides
	/// only produce the same name when the typed texts match.
	/// </summary>
	public string privatePass ;
	public string privateJoinPass ;
	/// <summary>
	/// The full listed name of the private room the player picked. JoinPrivateServer cuts its last
	/// 12 characters off to get the base name, and RefreshPrivateList colours the row whose name
	/// equals it exactly.
	/// </summary>
	public string joinGameName ;
	public GameObject joinGameButton ; 
	/// <summary>
	/// Case-insensitive prefix filter for the private room list. A non-empty value hides every room
	/// whose name does not start with it.
	/// </summary>
	public string searchInput ; 
	public GameObject joinErrorObj ; 

	//2 Player exclusive stuff
	public bool gameStarted ;
	/// <summary>
	/// Receives component references from the character this client controls. player2Input is
	/// filled only by the two split-screen setups.
	/// </summary>
	public ActionInput player1Input ; 
	public ActionInput player2Input ; 
	public GameObject player1UI ; 
	public GameObject player2UI ; 
	public GameObject player1fader ; 
	public GameObject player2fader ; 
	/// <summary>
	/// Split-screen disables the Text and Image components on these objects, but leaves the objects
	/// themselves active.
	/// </summary>
	public GameObject[] inGameObjsToHide ; 
	//for local stuff
	public SplitOptionsController splitMenu ; 
	public SplitOptionsController splitMenu2 ; 
	public bool alternateCharacters ; 

	/// <summary>
	/// The last room list fetched from Photon. It stays null until the first fetch, and both list
	/// refreshers then draw an empty list.
	/// </summary>
	private RoomInfo[] roomsList ;
	private bool searching ;
	public string lobbyName ;
	/// <summary>
	/// A single index shared by the gameModes and priGameModes pickers and by the match logic. The
	/// values 0 to 4 map to the modes as set in StupidWait.
	/// </summary>
	public int curGameMode ;
	public GameObject[] gameModes ;
	public Text gameModeText ;
	public GameObject[] priGameModes ;
	public Text priGameModeText ;
	/// <summary>
	/// Pool for random lobby names. It must not be empty, because Random.Range(0, 0) returns 0 and
	/// indexing an empty array then throws.
	/// </summary>
	public string[] dadNames ;
	public GameObject playerObj ;
	/// <summary>
	/// Kept between 2 and 8 by IncreasePlayerCount and DecreasePlayerCount, then cast to byte for
	/// RoomOptions.maxPlayers.
	/// </summary>
	public int maxPlayer = 4 ;
	public Text[] maxPlayerText ;
	public GameObject chatBox ;
	public InputField lobbyInputField ;
	public AudioSource aud ;
	public AudioClip daddySong ;
	public AudioClip babySong ;
	public AudioClip hgSong ;
	public AudioClip dadlympicSong ;
	public AudioClip dadNightmareSongDad ;
	public AudioClip dadNightmareSongBaby ;
	public GameObject hgCountdown ;
	public Transform[] DadlympicsSpawnPoints ;
	public GameObject spongeSpawner ;
	public GameObject daddysNightmareObj ;
	/// <summary>
	/// PlayerSpawnDad picks one of these at random in mode 4, but keeps dadSpawnPos's rotation.
	/// </summary>
	public Transform[] dadNightmareSpawnPos ;
	public Transform babyNightmareSpawnPos ;
	public GameObject petsObj ;

	/// <summary>
	/// Only clears the local started flag and asks the chat box to clear. Leaving the Photon room
	/// itself is done by DisconnectGame.
	/// </summary>
	public void LeaveFamilyGathering()
	{
		gameStarted = false ; 
		chatBox.SendMessage ("ClearChatBox") ; 
	}

	/// <summary>
	/// The four public create methods differ only in their name prefix. For example, gameNum
	/// "00000042" gives "FG_TestRoom100000042". Each room is open, visible, capped at maxPlayer and
	/// made in the current lobby, so StupidWait's prefix match can find it from the "Public" lobby.
	/// </summary>
	public void CreateFamilyGatheringGame()
	{
		gameStarted = true ; 
		GenerateGameName ();

		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = true;
		newRoomOptions.maxPlayers = (byte)maxPlayer ; 
		PhotonNetwork.CreateRoom ("FG_" + gameName + gameNum, newRoomOptions, PhotonNetwork.lobby);
	}

	/// <summary>
	/// Same as CreateFamilyGatheringGame, with the "THG_" prefix that StupidWait matches for the
	/// tag "THG".
	/// </summary>
	public void CreateTheHungryGame()
	{
		gameStarted = true ; 
		GenerateGameName ();

		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = true;
		newRoomOptions.maxPlayers = (byte)maxPlayer ; 
		PhotonNetwork.CreateRoom ("THG_" + gameName + gameNum, newRoomOptions, PhotonNetwork.lobby);
	}

	/// <summary>
	/// Same pattern, with the "TGD_" prefix matched for the tag "TGD".
	/// </summary>
	public void CreateTheGreatDadlympics()
	{
		gameStarted = true ; 
		GenerateGameName ();

		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = true;
		newRoomOptions.maxPlayers = (byte)maxPlayer ; 
		PhotonNetwork.CreateRoom ("TGD_" + gameName + gameNum, newRoomOptions, PhotonNetwork.lobby);
	}

	/// <summary>
	/// Same pattern, with the "DNM_" prefix matched for the tag "DNM".
	/// </summary>
	public void CreateDaddysNightmareGame()
	{
		gameStarted = true ; 
		GenerateGameName ();

		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = true;
		newRoomOptions.maxPlayers = (byte)maxPlayer ; 
		PhotonNetwork.CreateRoom ("DNM_" + gameName + gameNum, newRoomOptions, PhotonNetwork.lobby);
	}

	/// <summary>
	/// Private version of the DNM room. The room stays visible so it shows in the private list, but
	/// its name ends in the hashed password, and joiners must rebuild that exact name.
	/// </summary>
	public void CreatePrivateDaddysNightmareGame()
	{
		gameStarted = true ; 
		GenerateGameName ();

		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = true;
		newRoomOptions.maxPlayers = (byte)maxPlayer ; 

		// Pads the password with "X" up to 12 characters, so "abc" becomes "abcXXXXXXXXX".
		// Passwords of 12 or more characters pass through unchanged.
		string pw = privatePass ;
		for (int i = privatePass.Length ; i < 12 ; i++) 
		{
			pw += "X" ; 
		}
		PhotonNetwork.CreateRoom (PrivateRoomName ("DNM_" + gameName + gameNum, pw), newRoomOptions, PhotonNetwork.lobby);
	}

	/// <summary>
	/// Private TGD room, built the same way as CreatePrivateDaddysNightmareGame.
	/// </summary>
	public void CreatePrivateGreatDadlympics()
	{
		gameStarted = true ; 
		GenerateGameName ();

		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = true;
		newRoomOptions.maxPlayers = (byte)maxPlayer ; 

		string pw = privatePass ;
		for (int i = privatePass.Length ; i < 12 ; i++) 
		{
			pw += "X" ; 
		}
		PhotonNetwork.CreateRoom (PrivateRoomName ("TGD_" + gameName + gameNum, pw), newRoomOptions, PhotonNetwork.lobby);
	}

	/// <summary>
	/// Private THG room, built the same way.
	/// </summary>
	public void CreatePrivateHungryGame()
	{
		gameStarted = true ; 
		GenerateGameName ();

		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = true;
		newRoomOptions.maxPlayers = (byte)maxPlayer ; 

		string pw = privatePass ;
		for (int i = privatePass.Length ; i < 12 ; i++) 
		{
			pw += "X" ; 
		}
		PhotonNetwork.CreateRoom (PrivateRoomName ("THG_" + gameName + gameNum, pw), newRoomOptions, PhotonNetwork.lobby);
	}

	/// <summary>
	/// Private FG room, built the same way.
	/// </summary>
	public void CreatePrivateFamilyGatheringGame()
	{
		gameStarted = true ; 
		GenerateGameName ();

		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = true;
		newRoomOptions.maxPlayers = (byte)maxPlayer ; 

		string pw = privatePass ;
		for (int i = privatePass.Length ; i < 12 ; i++) 
		{
			pw += "X" ; 
		}
		PhotonNetwork.CreateRoom (PrivateRoomName ("FG_" + gameName + gameNum, pw), newRoomOptions, PhotonNetwork.lobby);
	}

	/// <summary>
	/// Stops at 8. Every label is rewritten even when the count is already at its limit, so all the
	/// labels always show the same value.
	/// </summary>
	public void IncreasePlayerCount()
	{
		if (maxPlayer < 8)
			maxPlayer++ ; 
		for (int i = 0 ; i < maxPlayerText.Length ; i++)
			maxPlayerText[i].text = maxPlayer.ToString () ; 
	}

	/// <summary>
	/// Stops at 2, the smallest room this class creates for the group modes.
	/// </summary>
	public void DecreasePlayerCount()
	{
		if (maxPlayer > 2)
			maxPlayer-- ; 
		for (int i = 0 ; i < maxPlayerText.Length ; i++)
			maxPlayerText[i].text = maxPlayer.ToString () ; 
	}

	/// <summary>
	/// Empty input is replaced by a random entry from dadNames. The result is saved under
	/// "LobbyName" so Start can restore it on the next launch.
	/// </summary>
	public void ChangeLobbyName (string input)
	{
		lobbyName = input ; 
		if (lobbyName == string.Empty)
			lobbyName = dadNames[UnityEngine.Random.Range (0, dadNames.Length)] ; 
		PlayerPrefs.SetString ("LobbyName", lobbyName) ; 
	}

	/// <summary>
	/// Wraps around: with four modes, index 3 goes to 0. All panels are hidden first and then the
	/// chosen one is shown, so exactly one gameModes panel stays active.
	/// </summary>
	public void UpGameMode()
	{
		if (curGameMode < gameModes.Length - 1)
			curGameMode++ ; 
		else
			curGameMode = 0 ; 
		gameModeText.text = gameModes[curGameMode].name ; 
		DeactivateGameModes () ; 
		gameModes[curGameMode].SetActive (true) ; 
	}

	/// <summary>
	/// Wraps the other way: index 0 goes to gameModes.Length - 1.
	/// </summary>
	public void DownGameMode()
	{
		if (curGameMode > 0)
			curGameMode-- ; 
		else
			curGameMode = gameModes.Length - 1 ; 
		gameModeText.text = gameModes[curGameMode].name ; 
		DeactivateGameModes () ; 
		gameModes[curGameMode].SetActive (true) ; 
	}

	/// <summary>
	/// Changes only the index and leaves the picker label and panels as they are.
	/// </summary>
	public void SetMode (int input)
	{
		curGameMode = input ; 
	}

	/// <summary>
	/// Has no range check, so input must lie between 0 and gameModes.Length - 1 or the indexing
	/// throws.
	/// </summary>
	public void SetGameMode (int input)
	{
		curGameMode = input ; 
		gameModeText.text = gameModes[curGameMode].name ; 
		DeactivateGameModes () ; 
		gameModes[curGameMode].SetActive (true) ; 
	}

	public void DeactivateGameModes()
	{
		for (int i = 0 ; i < gameModes.Length ; i++)
			gameModes[i].SetActive (false) ; 
	}

	/// <summary>
	/// Steps the same curGameMode as the public picker, but wraps by priGameModes.Length. An index
	/// left over from the other picker restarts at 0 when it is at or past this array's last entry.
	/// </summary>
	public void UpPriGameMode()
	{
		if (curGameMode < priGameModes.Length - 1)
			curGameMode++ ; 
		else
			curGameMode = 0 ; 
		priGameModeText.text = priGameModes[curGameMode].name ; 
		DeactivatePriGameModes () ; 
		priGameModes[curGameMode].SetActive (true) ; 
	}

	public void DownPriGameMode()
	{
		if (curGameMode > 0)
			curGameMode-- ; 
		else
			curGameMode = priGameModes.Length - 1 ; 
		priGameModeText.text = priGameModes[curGameMode].name ; 
		DeactivatePriGameModes () ; 
		priGameModes[curGameMode].SetActive (true) ; 
	}

	/// <summary>
	/// Like SetGameMode, input must be a valid index into priGameModes.
	/// </summary>
	public void SetPriGameMode (int input)
	{
		curGameMode = input ; 
		priGameModeText.text = priGameModes[curGameMode].name ; 
		DeactivatePriGameModes () ; 
		priGameModes[curGameMode].SetActive (true) ; 
	}

	public void DeactivatePriGameModes()
	{
		for (int i = 0 ; i < priGameModes.Length ; i++)
			priGameModes[i].SetActive (false) ; 
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key. So on the first launch a random name is
	/// chosen and saved and the flag is set to 1. On later launches the stored name is read back,
	/// and in both cases it is shown in the input field.
	/// </summary>
	public void Start()
	{
		netView = GetComponent<PhotonView> () ; 
		if (PlayerPrefs.GetInt ("DadNameWasSet") == 0)
		{
			ChangeLobbyName (dadNames[UnityEngine.Random.Range (0, dadNames.Length)]) ; 
			PlayerPrefs.SetInt ("DadNameWasSet", 1) ; 
		}
		else
			lobbyName = PlayerPrefs.GetString ("LobbyName") ; 
		lobbyInputField.text = lobbyName ; 
	}

	[PunRPC]
	public void SetAlternate (bool input)
	{
		alternateCharacters = input ; 
	}
	[PunRPC]
	public void SetSpectate (bool input)
	{
		allowSpectate = input ; 
	}

	/// <summary>
	/// version is passed as the game version for the connection. Updates are sent 20 times a second
	/// and serialized 10 times a second. The connection check starts right away.
	/// </summary>
	public void ConnectToPhoton()
	{
		PhotonNetwork.ConnectUsingSettings(version);
		PhotonNetwork.sendRate = 20;
		PhotonNetwork.sendRateOnSerialize = 10;
		StartCoroutine (ConfirmConnection ());
	}

	/// <summary>
	/// Checks once. If not yet connected, it waits 0.1 seconds and calls ConnectToPhoton again,
	/// which starts a new check. This repeats until the connected flag is true at the moment of a
	/// check.
	/// </summary>
	public IEnumerator ConfirmConnection()
	{
		if (!PhotonNetwork.connected)
		{
			yield return new WaitForSeconds (0.1f);
			ConnectToPhoton ();
		}
	}

	public void PhotonOfflineMode()
	{
		PhotonNetwork.offlineMode = true;
	}

	/// <summary>
	/// Rebuilds the private list at once, so the filter follows each change to the search text.
	/// </summary>
	public void ChangeSearch (string input)
	{
		searchInput = input ;
		RefreshPrivateList ();
	}
	public void ChangeJoinGameName (string input)
	{
		joinGameName = input ; 
	}
	public void TurnOnJoinPrivate ()
	{
		joinGameButton.SetActive (true);
	}

	public void DisconnectFromPhoton()
	{
		PhotonNetwork.Disconnect ();
	}

	/// <summary>
	/// Each client spawns a rematcher, reopens its menu and forwards "Rematch" to it.
	/// OfflineRematch does the same locally, without an RPC.
	/// </summary>
	[PunRPC]
	public void Rematch()
	{
		Instantiate (rematcher) ;
		menuObj.SetActive(true);
		menuObj.SendMessage ("Rematch");
	}
	
	/// <summary>
	/// Waits one frame before DeactivateAll, then one more second before voting. The vote goes to
	/// every client, this one included, through RematchAdd.
	/// </summary>
	public IEnumerator RematchReady()
	{
		yield return null;
		menuObj.SendMessage ("DeactivateAll");

		yield return new WaitForSeconds (1.0f);
		netView.RPC ("RematchAdd", PhotonTargets.All);
	}

	public void JoinRandomMatch()
	{
		PhotonNetwork.JoinRandomRoom ();
	}

	/// <summary>
	/// Every client counts votes. When the count reaches the room's player count, the client shows
	/// menu 3, waits 2 seconds, fades, and waits 1 more second. Only the master then starts the
	/// spawn for the mode: mode 0 spawns through RespawnPlayers, which also RPCs the other client,
	/// and modes 1 and 4 share RespawnLotsOfPlayers. For example, in a three-player room the third
	/// vote triggers it.
	/// </summary>
	[PunRPC]
	public IEnumerator RematchAdd()
	{
		rmCount++;
		if (rmCount == PhotonNetwork.room.playerCount)
		{
			menuObj.SendMessage ("ChangeToMenu", 3);
			yield return new WaitForSeconds(2.0f);
			fader.SendMessage ("Fade");

			yield return new WaitForSeconds(1.0f);
			if (PhotonNetwork.isMasterClient)
			{
				if (curGameMode == 0)
					RespawnPlayers();
				if (curGameMode == 1)
					netView.RPC ("RespawnLotsOfPlayers", PhotonTargets.All);
				if (curGameMode == 2)
					netView.RPC ("RespawnHungryPlayers", PhotonTargets.All);
				if (curGameMode == 3)
					netView.RPC ("RespawnDadlympians", PhotonTargets.All);
				if (curGameMode == 4)
					netView.RPC ("RespawnLotsOfPlayers", PhotonTargets.All) ;
			}
			
		}
	}

	/// <summary>
	/// Makes the two-player mode-0 room, then waits 1 second. With devCommands on, holding a key
	/// combo at that moment spawns a character straight away, without waiting for the second player
	/// that OnPhotonPlayerConnected needs.
	/// </summary>
	public IEnumerator CreateGame()
	{
		GenerateGameName ();

		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = true;
		newRoomOptions.maxPlayers = 2 ; 
		PhotonNetwork.CreateRoom (gameName + gameNum, newRoomOptions, PhotonNetwork.lobby);

		yield return new WaitForSeconds (1f);
		if (devCommands)
		{
			GameObject tempObj = null ;//instantiated player object to be used to set stuff for the player
			// The keys are read once, when the wait ends: 1+3+5 spawns the dad and 1+3+4 spawns
			// the baby. Any other state does nothing.
			if (Input.GetKey("1") && Input.GetKey("3") && Input.GetKey ("5"))
			{
				gameStarted = true ; 
				menuObj.SendMessage ("CloseMenu"); 
				aud.clip = daddySong ; 
				aud.Play() ; 
				tempObj = PhotonNetwork.Instantiate("dadObj", dadSpawnPos.position, dadSpawnPos.rotation, 0) ; 
				playerObj = tempObj ; 
				tempObj.BroadcastMessage ("SetOwned") ; 
				// AllBuffered means clients that join the room later still receive AddDad for this
				// character.
				gameStateController.GetComponent<PhotonView>().RPC ("AddDad", PhotonTargets.AllBuffered, tempObj) ; 

				//sets the input for the character controll
				player1Input.myPlayer = tempObj.GetComponent<FirstPersonController>(); 
				player1Input.dadItem = tempObj.GetComponent<DadItemTargeting>();
				player1Input.dadCrouch = tempObj.GetComponent<Crouch>();
				// Every GetChild index here relies on the prefab's child order: child 0 holds the
				// camera, AudioListener and InGameMenuHelper, child 1 the animator and, on the
				// baby, child 2 the DeathCam.
				player1Input.dadAnim = tempObj.transform.GetChild(1).GetComponent<DadAnimator>();
				player1Input.igmh = tempObj.transform.GetChild(0).GetComponent<InGameMenuHelper>();
				// Only the locally owned character's listener is turned on here.
				tempObj.transform.GetChild(0).GetComponent<AudioListener>().enabled = true;

				itemSpawner.SendMessage ("NetworkSpawnObjects") ; 

				isDad = true ; 
				
				yield break ; 
			}
			else if (Input.GetKey ("1") && Input.GetKey ("3") && Input.GetKey ("4"))
			{
				gameStarted = true ; 
				aud.clip = babySong ; 
				aud.Play() ; 
				menuObj.SendMessage ("CloseMenu"); 
				tempObj = PhotonNetwork.Instantiate("babyObj", babySpawnPos.position, babySpawnPos.rotation, 0) ; 
				playerObj = tempObj ;
				tempObj.BroadcastMessage ("SetOwned") ; 
				gameStateController.GetComponent<PhotonView>().RPC ("AddBaby", PhotonTargets.AllBuffered, tempObj) ; 
				
				//sets the input for the character controller
				player1Input.myPlayer = tempObj.GetComponent<FirstPersonController>(); 
				player1Input.babyItem = tempObj.GetComponent<ItemTargeting>();
				player1Input.babyAnim = tempObj.transform.GetChild(1).GetComponent<BabyAnimator>();
				player1Input.igmh = tempObj.transform.GetChild(0).GetComponent<InGameMenuHelper>();
				player1Input.deathCam = tempObj.transform.GetChild(2).GetComponent<DeathCam>();
				tempObj.transform.GetChild(0).GetComponent<AudioListener>().enabled = true;

				gameStateController.SendMessage("StartClocks");
				itemSpawner.SendMessage ("NetworkSpawnObjects") ; 
				yield break ;
			}
		
		}
	}

	// 2 player functions

	public void OfflineRematch()
	{
		Instantiate (rematcher) ;
		menuObj.SetActive(true);
		menuObj.SendMessage ("Rematch");
	}

	/// <summary>
	/// Builds a fresh split-screen game through CreateOfflineGame.
	/// </summary>
	public void RestartForOffline()
	{
		CreateOfflineGame () ; 
	}
	/// <summary>
	/// Local split-screen: both characters spawn on this one client, with the dad as player 1 and
	/// the baby as player 2. Each is registered with the game state controller, given its own
	/// camera split, UI canvas and input, and then the clocks and items start.
	/// </summary>
	public void CreateOfflineGame()
	{
		GenerateGameName () ; 
		petsObj.SetActive(true);
		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = true;
		newRoomOptions.maxPlayers = 2 ; 
		aud.clip = daddySong ; 
		aud.Play () ; 
		// The Instantiate calls below follow CreateRoom without waiting, so the room must exist at
		// once, as it does after PhotonOfflineMode.
		PhotonNetwork.CreateRoom (gameName + gameNum, newRoomOptions, PhotonNetwork.lobby);
		GameObject tempObj = null ;
		gameStarted = true ; 
		menuObj.SendMessage ("CloseMenu"); 

		tempObj = PhotonNetwork.Instantiate("dadObj", dadSpawnPos.position, dadSpawnPos.rotation, 0) ; 
		playerObj = tempObj ; 
		tempObj.BroadcastMessage ("SetOwned") ; 
		gameStateController.GetComponent<PhotonView>().RPC ("AddDad", PhotonTargets.AllBuffered, tempObj) ; 
		
		//sets the input for the character controll
		player1Input.myPlayer = tempObj.GetComponent<FirstPersonController>(); 
		player1Input.dadItem = tempObj.GetComponent<DadItemTargeting>();
		player1Input.dadCrouch = tempObj.GetComponent<Crouch>();
		player1Input.dadAnim = tempObj.transform.GetChild(1).GetComponent<DadAnimator>();
		player1Input.igmh = tempObj.transform.GetChild(0).GetComponent<InGameMenuHelper>();
		player1Input.useKeyboardOnly = (PlayerPrefs.GetInt("P1UseKeyboard", 0) == 1) ;
		// The camera child takes split index 0 here and 1 for player 2, which decides the half of
		// the screen each camera draws to.
		tempObj.transform.GetChild(0).SendMessage ("UseSplitScreen", 0) ; 
		player1UI.SetActive(true) ; 
		player1UI.SendMessage ("UseSplitUI") ; 
		player1UI.SendMessage ("UpdateCanvas", tempObj.transform.GetChild(0).GetComponent<Camera>()) ; 
		tempObj.SendMessage ("UseSplitUI", "1") ;
		tempObj.transform.GetChild(0).GetComponent<AudioListener>().enabled = true;

		isDad = true ; 
		GameObject babyObj = null ; 
		babyObj = PhotonNetwork.Instantiate("babyObj", babySpawnPos.position, babySpawnPos.rotation, 0) ; 
		// playerObj ends up pointing at the baby, because it is the last assignment.
		playerObj = babyObj ; 
		babyObj.BroadcastMessage ("SetOwned") ; 
		gameStateController.GetComponent<PhotonView>().RPC ("AddBaby", PhotonTargets.AllBuffered, babyObj) ; 
		babyObj.transform.GetChild(0).GetComponent<InGameMenuHelper>().DeactivateMenuControl() ; //make it so the P2 object doens't have menu controls
		// The dad's menu helper gets the baby's camera object, and player1Input.igmh2 below gets
		// the baby's menu helper. Player 1's input then reaches both menus.
		tempObj.transform.GetChild(0).GetComponent<InGameMenuHelper>().otherCam = babyObj.transform.GetChild(0).gameObject ; 
		player2fader.GetComponent<Image>().enabled = true ; 
		player2fader.GetComponent<ImgFade>().enabled = true ;
		player2Input.myPlayer = babyObj.GetComponent<FirstPersonController>(); 
		player2Input.babyItem = babyObj.GetComponent<ItemTargeting>();
		player2Input.babyAnim = babyObj.transform.GetChild(1).GetComponent<BabyAnimator>();
		player2Input.deathCam = babyObj.transform.GetChild(2).GetComponent<DeathCam>();
		player1Input.igmh2 = babyObj.transform.GetChild(0).GetComponent<InGameMenuHelper>();
		player2UI.SetActive(true) ; 
		player2UI.SendMessage("UseSplitUI");
		player2UI.SendMessage("UpdateCanvas", babyObj.transform.GetChild(0).GetComponent<Camera>());
		babyObj.SendMessage ("UseSplitUI", "2") ;
		babyObj.transform.GetChild(0).SendMessage ("UseSplitScreen", 1) ; 
		// Player 2 takes joystick "1" when player 1 plays on keyboard only, and "2" otherwise. For
		// example, P1UseKeyboard 1 gives "1".
		if (PlayerPrefs.GetInt("P1UseKeyboard", 0) == 1)
			player2Input.joystickNum = "1" ; 
		else
			player2Input.joystickNum = "2" ; 
		
		gameStateController.SendMessage("StartClocks");
		itemSpawner.SendMessage ("NetworkSpawnObjects") ; 

		// Only the Text and Image components are disabled, so scripts on these objects keep
		// running.
		for (int i = 0 ; i < inGameObjsToHide.Length ; i++)
		{
			if (inGameObjsToHide[i].GetComponent<Text>())
				inGameObjsToHide[i].GetComponent<Text>().enabled = false ; 
			if (inGameObjsToHide[i].GetComponent<Image>())
				inGameObjsToHide[i].GetComponent<Image>().enabled = false ; 
		}

		// Both split option menus get the two camera objects, player 1's first.
		splitMenu.p1 = tempObj.transform.GetChild(0).gameObject ; 
		splitMenu.p2 = babyObj.transform.GetChild(0).gameObject ; 
		splitMenu2.p1 = tempObj.transform.GetChild(0).gameObject ; 
		splitMenu2.p2 = babyObj.transform.GetChild(0).gameObject ; 

		// player2's fader was switched on above and fades out after 5 seconds.
		StartCoroutine (FadePlayer2()) ; 
	}

	/// <summary>
	/// Mirror of CreateOfflineGame with the roles swapped: the baby is player 1 and the dad is
	/// player 2. player1fader is the one enabled and faded. isDad is still set true here.
	/// </summary>
	public void CreateOfflineGame2()
	{
		GenerateGameName () ; 
		petsObj.SetActive(true);
		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = true;
		newRoomOptions.maxPlayers = 2 ; 
		aud.clip = daddySong ; 
		aud.Play () ; 
		PhotonNetwork.CreateRoom (gameName + gameNum, newRoomOptions, PhotonNetwork.lobby);
		// The local variables tempObj and dadObj hide the fields of the same names for the rest of
		// this method.
		GameObject tempObj = null ;
		gameStarted = true ; 
		menuObj.SendMessage ("CloseMenu"); 
		
		tempObj = PhotonNetwork.Instantiate("babyObj", babySpawnPos.position   , babySpawnPos.rotation, 0) ; 
		playerObj = tempObj ; 
		tempObj.BroadcastMessage ("SetOwned") ; 
		gameStateController.GetComponent<PhotonView>().RPC ("AddBaby", PhotonTargets.AllBuffered, tempObj) ; 
		
		player1fader.GetComponent<Image>().enabled = true ; 
		player1fader.GetComponent<ImgFade>().enabled = true ;
		player1Input.myPlayer = tempObj.GetComponent<FirstPersonController>(); 
		player1Input.babyItem = tempObj.GetComponent<ItemTargeting>();
		player1Input.babyAnim = tempObj.transform.GetChild(1).GetComponent<BabyAnimator>();
		player1Input.deathCam = tempObj.transform.GetChild(2).GetComponent<DeathCam>();
		player1Input.igmh = tempObj.transform.GetChild(0).GetComponent<InGameMenuHelper>();
		player1Input.useKeyboardOnly = (PlayerPrefs.GetInt("P1UseKeyboard", 0) == 1) ;
		tempObj.transform.GetChild(0).SendMessage ("UseSplitScreen", 0) ; 
		player1UI.SetActive(true) ; 
		player1UI.SendMessage ("UseSplitUI") ; 
		player1UI.SendMessage ("UpdateCanvas", tempObj.transform.GetChild(0).GetComponent<Camera>()) ; 
		tempObj.SendMessage ("UseSplitUI", "1") ;
		tempObj.transform.GetChild(0).GetComponent<AudioListener>().enabled = true;
		
		isDad = true ; 
		GameObject dadObj = null ; 
		dadObj = PhotonNetwork.Instantiate("dadObj", dadSpawnPos.position, dadSpawnPos.rotation, 0) ; 
		playerObj = dadObj ; 
		dadObj.BroadcastMessage ("SetOwned") ; 
		gameStateController.GetComponent<PhotonView>().RPC ("AddDad", PhotonTargets.AllBuffered, dadObj) ; 
		dadObj.transform.GetChild(0).GetComponent<InGameMenuHelper>().DeactivateMenuControl() ; //make it so the P2 object doens't have menu controls
		tempObj.transform.GetChild(0).GetComponent<InGameMenuHelper>().otherCam = dadObj.transform.GetChild(0).gameObject ; 
		player2Input.myPlayer = dadObj.GetComponent<FirstPersonController>(); 
		player2Input.dadItem = dadObj.GetComponent<DadItemTargeting>();
		player2Input.dadCrouch = dadObj.GetComponent<Crouch>();
		player2Input.dadAnim = dadObj.transform.GetChild(1).GetComponent<DadAnimator>();
		player1Input.igmh2 = dadObj.transform.GetChild(0).GetComponent<InGameMenuHelper>();
		player2UI.SetActive(true) ; 
		player2UI.SendMessage("UseSplitUI");
		player2UI.SendMessage("UpdateCanvas", dadObj.transform.GetChild(0).GetComponent<Camera>());
		dadObj.SendMessage ("UseSplitUI", "2") ;
		dadObj.transform.GetChild(0).SendMessage ("UseSplitScreen", 1) ; 
		
		gameStateController.SendMessage("StartClocks");
		itemSpawner.SendMessage ("NetworkSpawnObjects") ; 
		if (PlayerPrefs.GetInt("P1UseKeyboard", 0) == 1)
			player2Input.joystickNum = "1" ; 
		else
			player2Input.joystickNum = "2" ; 

		splitMenu.p1 = tempObj.transform.GetChild(0).gameObject ; 
		splitMenu.p2 = dadObj.transform.GetChild(0).gameObject ; 
		splitMenu2.p1 = tempObj.transform.GetChild(0).gameObject ; 
		splitMenu2.p2 = dadObj.transform.GetChild(0).gameObject ; 

		for (int i = 0 ; i < inGameObjsToHide.Length ; i++)
		{
			if (inGameObjsToHide[i].GetComponent<Text>())
				inGameObjsToHide[i].GetComponent<Text>().enabled = false ; 
			if (inGameObjsToHide[i].GetComponent<Image>())
				inGameObjsToHide[i].GetComponent<Image>().enabled = false ; 
		}
		StartCoroutine (FadePlayer1()) ; 
	}

	/// <summary>
	/// Each fader waits 5 seconds after the split-screen setup before it fades.
	/// </summary>
	public IEnumerator FadePlayer1()
	{
		yield return new WaitForSeconds (5.0f) ; 
		player1fader.SendMessage ("Fade") ; 
	}

	public IEnumerator FadePlayer2()
	{
		yield return new WaitForSeconds (5.0f) ; 
		player2fader.SendMessage ("Fade") ; 
	}

	//end of 2 player only

	//Private Game functions
	public void SetPass (string input)
	{
		// Stored as typed. Padding happens only when the room is created.
		privatePass = input ; 
	}

	public void SetJoinPass (string input)
	{
		privateJoinPass = input ; 
	}

	//the room's name ends in a salted hash of the password (12 characters), not in the password, so the room list doesn't show it
	public string PrivateRoomName (string room, string pw)
	{
		// Runs PBKDF2 with SHA-256 for 100000 iterations, salted with the base name's UTF-8 bytes,
		// and keeps 6 output bytes. BitConverter writes them as "AB-CD-…", and removing the dashes
		// leaves plain uppercase hex. The same room and password always give the same name, which
		// JoinPrivateServer relies on. The same password under two base names gives different
		// suffixes.
		return room + BitConverter.ToString (System.Security.Cryptography.Rfc2898DeriveBytes.Pbkdf2 (pw, System.Text.Encoding.UTF8.GetBytes (room), 100000, System.Security.Cryptography.HashAlgorithmName.SHA256, 6)).Replace ("-", "") ;
	}

	/// <summary>
	/// Two-player private room for mode 0, hashed the same way as the group-mode private rooms.
	/// </summary>
	public void CreatePrivateGame()
	{
		GenerateGameName ();

		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = true;
		newRoomOptions.maxPlayers = 2 ; 

		string pw = privatePass ;
		for (int i = privatePass.Length ; i < 12 ; i++) 
		{
			pw += "X" ; 
		}
		
		PhotonNetwork.CreateRoom (PrivateRoomName (gameName + gameNum, pw), newRoomOptions, PhotonNetwork.lobby);
	}
	//Private game functions end

	public void ChangeName(string input)
	{
		gameName = input ; 
	}

	/// <summary>
	/// RPC that sets the receiving client's role.
	/// </summary>
	[PunRPC]
	public void SetIsDad (bool input)
	{
		isDad = input ; 
	}

	/// <summary>
	/// Flips the role after 0.1 seconds rather than at once.
	/// </summary>
	[PunRPC]
	public IEnumerator ToggleDaddy()
	{
		yield return new WaitForSeconds (0.1f) ; 
		isDad = !isDad ;
	}
	
	/// <summary>
	/// Photon callback. It caches the list and redraws it in the style of the current lobby: join
	/// rows for "Private" and plain rows otherwise.
	/// </summary>
	public void OnReceivedRoomListUpdate()
	{
		roomsList = PhotonNetwork.GetRoomList();
		if (PhotonNetwork.lobby.Name == "Private")
			RefreshPrivateList () ; 
		else
			RefreshList () ; 
	}

	/// <summary>
	/// Does nothing in offline mode. The lobby name chosen here decides which branch OnJoinedLobby
	/// takes.
	/// </summary>
	public void JoinALobby()
	{
		if (!PhotonNetwork.offlineMode)
			PhotonNetwork.JoinLobby(new TypedLobby(curLobby, LobbyType.Default));
	}

	public void ChangeLobby(string input)
	{
		curLobby = input ; 
		JoinALobby () ; 
	}

	public void OnConnectedToMaster()
	{

	}

	/// <summary>
	/// Mode-0 matchmaking: a client with isDad set creates the room and any other client keeps
	/// trying random rooms. In the "Public" lobby, a non-empty curTag starts the tag search.
	/// </summary>
	public void OnJoinedLobby()
	{
		PhotonNetwork.automaticallySyncScene = true ; 

		if (PhotonNetwork.lobby.Name == "StandardMatchmaking")
		{
			if (isDad)
				StartCoroutine ( CreateGame());
			else
				TryToJoinRandom ();
			
		}
		if (PhotonNetwork.lobby.Name == "Public")
		{
			if (curTag != string.Empty)
				JoinWithTag (curTag) ; 
		}
	}

	/// <summary>
	/// Room-name prefix to search for, such as "FG". It is set before entering the "Public" lobby.
	/// </summary>
	public string curTag ; 
	public void ChangeTag (string input)
	{
		curTag = input ; 
	}

	public void LeavePhotonLobby()
	{
		PhotonNetwork.LeaveLobby () ; 
	}

	public void JoinWithTag(string tag)
	{
		StartCoroutine (StupidWait (tag)) ; 
	}
	/// <summary>
	/// Waits 1 second, then fetches and redraws the room list. In the "Public" lobby it joins the
	/// first room that is not full and whose name starts with the tag. Otherwise it re-sends
	/// JoinWithTag, so each round takes about 1.1 seconds until the lobby is joined.
	/// </summary>
	public IEnumerator StupidWait(string tag)
	{
		yield return new WaitForSeconds (1.0f) ;
		roomsList = PhotonNetwork.GetRoomList();
		RefreshList () ; 

		if (PhotonNetwork.lobby.Name == "Public")
		{
			{
				for (int i = 0 ; i < roomsList.Length ; i++)
				{
					//check to see if the game isn't full and that it has the right tag
					if (roomsList[i].playerCount < roomsList[i].maxPlayers && roomsList[i].name.Substring(0, tag.Length) == tag)
					{
						PhotonNetwork.JoinRoom(roomsList[i].name);
						// Stops the search after the first join request, so no room is created as
						// well.
						yield break ; 
					}
				}
				//if there are no games available, start a game
				if (tag == "FG")
				{
					// When no room matches, the tag decides the lobby menu (15, 17, 18 or 19) and
					// the mode. The mode is set before the room is created so OnJoinedRoom adds
					// this player to the right lobby list.
					menuObj.SendMessage ("ChangeToMenu", 15) ;
					curGameMode = 1 ; 
					CreateFamilyGatheringGame() ; 
				}
				if (tag == "THG")
				{
					menuObj.SendMessage ("ChangeToMenu", 17) ;
					curGameMode = 2 ; 
					CreateTheHungryGame() ; 
				}
				if (tag == "TGD")
				{
					menuObj.SendMessage ("ChangeToMenu", 18) ;
					curGameMode = 3 ; 
					CreateTheGreatDadlympics() ; 
				}
				if (tag == "DNM")
				{
					menuObj.SendMessage ("ChangeToMenu", 19) ;
					curGameMode = 4 ; 
					CreateDaddysNightmareGame() ; 
				}
			}
		}
		else
		{
			yield return new WaitForSeconds(0.1f);
			gameObject.SendMessage("JoinWithTag", tag);
		}
	}

	/// <summary>
	/// Only acts when not in a room. It asks for a random room and schedules RetryRandom, which
	/// loops through here every 0.1 seconds until a room is joined.
	/// </summary>
	public void TryToJoinRandom()
	{
		if (PhotonNetwork.room == null)
		{		
			PhotonNetwork.JoinRandomRoom ();
			StartCoroutine (RetryRandom()) ; 
		}
	}

	public IEnumerator RetryRandom()
	{
		yield return new WaitForSeconds (0.1f) ; 
		// Printed on every round, including the last one that finds the room joined and stops.
		print ("failed to join game") ; 
		TryToJoinRandom () ; 
	}
	
	/// <summary>
	/// Destroys every existing row, then adds one row for each room that is not full.
	/// </summary>
	public void RefreshList()
	{
		foreach (Transform child in listObj.transform)
		{
			Destroy(child.gameObject);
		}
		
		int count = 0 ;
		if (roomsList != null)
		{
			
			foreach (RoomInfo i in roomsList)
			{
				if (i.playerCount < i.maxPlayers)
				{
					GameObject tempObj ; 
					tempObj = Instantiate (gameJoiner) ; 
					tempObj.transform.SetParent (listObj.transform , false);
					// Rows are stacked 75 units apart downward: the first at 0, the second at -75,
					// the third at -150.
					tempObj.transform.localPosition = new Vector3 (0, 0 - (count * 75), 0) ; 
					tempObj.SendMessage ("SetName", i.name, SendMessageOptions.DontRequireReceiver) ; 
					count++; 
				}
			}
		}

		// The scroll content height grows with the rows. Three rooms give a height of 225 and the
		// label "00003".
		scrollSize.sizeDelta = new Vector2(550, 75 * count) ; 
		activeGamesText.text = count.ToString ("00000") ; 
	}

	/// <summary>
	/// In the private lobby, a wrong password produces a different hashed name, so the join targets
	/// a room that is not listed. That failure is shown as a wrong password.
	/// </summary>
	public void OnPhotonJoinRoomFailed()
	{
		if (PhotonNetwork.lobby.Name == "Private" && !PhotonNetwork.inRoom)
		{
			joinErrorObj.SendMessage ("ActionDone", "Wrong password!") ; 
			Debug.Log ("IncorrectPassword") ; 
		}
	}

	public void RefreshPrivateList() //create a separate function because each list item needs different functions
	{
		print ("Refreshing List...") ; 
		foreach (Transform child in listObj.transform)
		{
			Destroy(child.gameObject);
		}
		
		int count = 0 ;
		if (roomsList != null)
		{
			
			foreach (RoomInfo i in roomsList)
			{
				if (i.playerCount < i.maxPlayers)
				{
					GameObject tempObj ;
					// Names shorter than the search text are skipped before Substring is called.
					if (searchInput != string.Empty)
					{
						if (i.name.Length >= searchInput.Length)
						{
							// The prefix match ignores case, so "dnm" matches "DNM_TestRoom1…".
							if ( i.name.Substring (0, searchInput.Length).ToLower() == searchInput.ToLower())
							{
								tempObj = Instantiate (gameJoiner) ; 
								tempObj.transform.SetParent (listObj.transform , false);
								tempObj.transform.localPosition = new Vector3 (0, 0 - (count * 75), 0) ; 
								tempObj.SendMessage ("IsPrivate") ; 
								tempObj.SendMessage ("SetPrivateName", i.name) ;
								// Colours the row the player already picked, matched by its exact
								// full name.
								if (i.name.Equals (joinGameName))
									tempObj.SendMessage ("SetColor") ; 
								count++; 
							}
						}
					}
					else
					{
					tempObj = Instantiate (gameJoiner) ; 
					tempObj.transform.SetParent (listObj.transform , false);
					tempObj.transform.localPosition = new Vector3 (0, 0 - (count * 75), 0) ; 
					tempObj.SendMessage ("SetPrivateName", i.name) ;
					tempObj.SendMessage ("IsPrivate") ; 
					if (i.name.Equals (joinGameName))
						tempObj.SendMessage ("SetColor") ; 
					count++; 
					}
				}
			}
		}
				
		scrollSize.sizeDelta = new Vector2(550, 75 * count) ; 
		activeGamesText.text = count.ToString ("00000") ; 
	}
	
	public void JoinServer (string roomName)
	{
		PhotonNetwork.JoinRoom(roomName) ;
	}

	/// <summary>
	/// Pads the join password the same way creation does. It then cuts the 12-character hash off
	/// the picked name and hashes again. For example, a listed name "TestRoom100000042" plus 12 hex
	/// characters gives back "TestRoom100000042" as the base, and only the creator's password
	/// rebuilds the full name. joinGameName must be at least 12 characters long.
	/// </summary>
	public void JoinPrivateServer()
	{
		string pw = privateJoinPass ;
		for (int i = privateJoinPass.Length ; i < 12 ; i++) 
		{
			pw += "X" ; 
		}
		print (joinGameName.Substring( 0, joinGameName.Length - 12)) ; 
		PhotonNetwork.JoinRoom (PrivateRoomName (joinGameName.Substring( 0, joinGameName.Length - 12), pw)) ;
	}
	
	//player joining the room, call function to add player to lobby for the names 
	public PlayerNames lobbyList ; 
	public PlayerNames lobbyList2 ; 
	public PlayerNames lobbyList3 ; 
	public PlayerNames lobbyList4 ; 
	/// <summary>
	/// Clears all four lists. Only the master, which is the room's creator, adds itself here.
	/// Joiners are added by the master through SpawnPlayerInLobby.
	/// </summary>
	public void OnJoinedRoom()
	{
		lobbyList.ClearPlayerNames ();
		lobbyList.ClearNameList ();
		lobbyList2.ClearPlayerNames ();
		lobbyList2.ClearNameList ();
		lobbyList3.ClearPlayerNames ();
		lobbyList3.ClearNameList ();
		lobbyList4.ClearPlayerNames ();
		lobbyList4.ClearNameList ();

		// Modes 1, 2 and 4 list players as babies and mode 3 lists them as dads. Mode 0 adds no
		// one.
		if (PhotonNetwork.isMasterClient && curGameMode == 1)
			lobbyList.AddBaby (lobbyName, PhotonNetwork.player) ;
		if (PhotonNetwork.isMasterClient && curGameMode == 2)
			lobbyList2.AddBaby (lobbyName, PhotonNetwork.player);
		if (PhotonNetwork.isMasterClient && curGameMode == 3)
			lobbyList3.AddDaddy (lobbyName, PhotonNetwork.player);
		if (PhotonNetwork.isMasterClient && curGameMode == 4)
			lobbyList4.AddBaby (lobbyName, PhotonNetwork.player);
	}
	
	/// <summary>
	/// Spawns this client's baby and wires its input. It shows the role text after a 5-second delay
	/// and sets isDad false only then.
	/// </summary>
	[PunRPC]
	public IEnumerator PlayerSpawnBaby()
	{
		gameStarted = true ; 
		aud.clip = babySong ; 
		aud.Play() ; 
		menuObj.SendMessage ("CloseMenu"); 

		GameObject tempObj = null ; 
		// Mode 4 uses the nightmare spawn position but keeps babySpawnPos's rotation.
		if (curGameMode != 4)
			tempObj = PhotonNetwork.Instantiate("babyObj", babySpawnPos.position, babySpawnPos.rotation, 0) ; 
		else
			tempObj = PhotonNetwork.Instantiate("babyObj", babyNightmareSpawnPos.position, babySpawnPos.rotation, 0) ; 
		playerObj = tempObj ; 
		tempObj.BroadcastMessage ("SetOwned") ; 
		gameStateController.GetComponent<PhotonView>().RPC ("AddBaby", PhotonTargets.AllBuffered, tempObj) ; 

		//sets the input for the character controller
		player1Input.myPlayer = tempObj.GetComponent<FirstPersonController>(); 
		player1Input.babyItem = tempObj.GetComponent<ItemTargeting>();
		player1Input.babyAnim = tempObj.transform.GetChild(1).GetComponent<BabyAnimator>();
		player1Input.igmh = tempObj.transform.GetChild(0).GetComponent<InGameMenuHelper>();
		player1Input.deathCam = tempObj.transform.GetChild(2).GetComponent<DeathCam>();
		tempObj.transform.GetChild(0).GetComponent<AudioListener>().enabled = true;
				
		gameStateController.SendMessage("StartClocks");
		if (curGameMode == 4)
		{
			daddysNightmareObj.SetActive (true) ; 
			daddysNightmareObj.SendMessage ("BabyLightsOff") ; 
			daddysNightmareObj.SendMessage ("LightsOff") ; 
			aud.clip = dadNightmareSongBaby ; 
			aud.Play() ; 
			aud.loop = false ; 

			// Only the master spawns the mode-4 weapons, so they are spawned once across the
			// network.
			if (PhotonNetwork.isMasterClient)
				hgItemSpawner.SendMessage ("NetworkSpawnDadNightmaresWep") ; 
		}

		yield return new WaitForSeconds (5.0f) ; 
		fader.SendMessage ("Fade");
		isDad = false ; 

		if (curGameMode != 4)
		{
			if (PhotonNetwork.isMasterClient)
				petsObj.SetActive(true);
			// The role text is shown only if both labels exist in the scene.
			if (GameObject.Find ("CenterBig") && GameObject.Find ("CenterSmall"))
			{
				GameObject.Find ("CenterBig").SendMessage ("ActionDone", "Avoid daddy's love!") ; 
				GameObject.Find ("CenterSmall").SendMessage ("ActionDone", "Mommy will be home by 4 to help him") ;
			}
		}
		else
		{
			if (GameObject.Find ("CenterBig") && GameObject.Find ("CenterSmall"))
			{
				GameObject.Find ("CenterBig").SendMessage ("ActionDone", "Get Daddy!") ; 
				GameObject.Find ("CenterSmall").SendMessage ("ActionDone", "Hurry before Mommy gets home!") ;
			}
		}

	}
	
	[PunRPC]
	public void PlayerSpawnDad()
	{
		gameStarted = true ; 
		aud.clip = daddySong ; 
		aud.Play() ; 
		menuObj.SendMessage ("CloseMenu");

		GameObject tempObj = null ; 
		if (curGameMode != 4)
			tempObj = PhotonNetwork.Instantiate("dadObj", dadSpawnPos.position, dadSpawnPos.rotation, 0) ; 
		else
		{
			tempObj = PhotonNetwork.Instantiate("dadObj", dadNightmareSpawnPos[UnityEngine.Random.Range (0, dadNightmareSpawnPos.Length)].position, dadSpawnPos.rotation, 0) ; 

		}
		playerObj = tempObj ; 
		tempObj.BroadcastMessage ("SetOwned") ; 
		gameStateController.GetComponent<PhotonView>().RPC ("AddDad", PhotonTargets.AllBuffered, tempObj) ; 

		//sets the input for the character controll
		player1Input.myPlayer = tempObj.GetComponent<FirstPersonController>(); 
		player1Input.dadItem = tempObj.GetComponent<DadItemTargeting>();
		player1Input.dadCrouch = tempObj.GetComponent<Crouch>();
		player1Input.dadAnim = tempObj.transform.GetChild(1).GetComponent<DadAnimator>();
		player1Input.igmh = tempObj.transform.GetChild(0).GetComponent<InGameMenuHelper>();
		tempObj.transform.GetChild(0).GetComponent<AudioListener>().enabled = true;
				
		itemSpawner.SendMessage ("NetworkSpawnObjects") ; 
		fader.SendMessage ("Fade");
		gameStateController.SendMessage("StartClocks");

		if (curGameMode == 4)
		{
			daddysNightmareObj.SetActive (true) ; 
			daddysNightmareObj.SendMessage ("DadLightsOff") ; 
			daddysNightmareObj.SendMessage ("LightsOff") ; 
			aud.clip = dadNightmareSongDad ; 
			aud.Play() ; 
			aud.loop = false ; 

			if (PhotonNetwork.isMasterClient)
				hgItemSpawner.SendMessage ("NetworkSpawnDadNightmaresWep") ; 
		}

		if (curGameMode != 4)
		{
			if (PhotonNetwork.isMasterClient)
				petsObj.SetActive(true);
			if (GameObject.Find ("CenterBig") && GameObject.Find ("CenterSmall"))
			{
				GameObject.Find ("CenterBig").SendMessage ("ActionDone", "Watch Your Son!") ; 
				GameObject.Find ("CenterSmall").SendMessage ("ActionDone", "Mom should be home by 4") ;
			}
		}
		else
		{
			if (GameObject.Find ("CenterBig") && GameObject.Find ("CenterSmall"))
			{
				GameObject.Find ("CenterBig").SendMessage ("ActionDone", "Get the power on!") ; 
				GameObject.Find ("CenterSmall").SendMessage ("ActionDone", "Mom should be home by 4") ;
			}
		}
		// Set last, so the role is already fixed for the next rematch's RespawnPlayers or
		// RespawnLotsOfPlayers.
		isDad = true ; 
	}

	[PunRPC]
	public void PlayerSpawnDadlympian()
	{
		// Every client in mode 3 spawns as a dad at a random entry of DadlympicsSpawnPoints, using
		// that point's own position and rotation.
		isDad = true ; 
		gameStarted = true ; 
		aud.clip = dadlympicSong ; 
		aud.Play() ; 
		menuObj.SendMessage ("CloseMenu");
		
		GameObject tempObj = null ; 
		int spawnNum = UnityEngine.Random.Range (0, DadlympicsSpawnPoints.Length) ; 
		tempObj = PhotonNetwork.Instantiate("dadObj", DadlympicsSpawnPoints[spawnNum].position, DadlympicsSpawnPoints[spawnNum].rotation, 0) ; 
		// Sent to all clients so every copy of this character shows the lobby name.
		tempObj.GetComponent<PhotonView>().RPC ("SetName", PhotonTargets.All, lobbyName) ; 
		playerObj = tempObj ; 
		tempObj.BroadcastMessage ("SetOwned") ; 
		gameStateController.GetComponent<PhotonView>().RPC ("AddDad", PhotonTargets.AllBuffered, tempObj) ; 
		
		//sets the input for the character controll
		player1Input.myPlayer = tempObj.GetComponent<FirstPersonController>(); 
		player1Input.dadItem = tempObj.GetComponent<DadItemTargeting>();
		player1Input.dadCrouch = tempObj.GetComponent<Crouch>();
		player1Input.dadAnim = tempObj.transform.GetChild(1).GetComponent<DadAnimator>();
		player1Input.igmh = tempObj.transform.GetChild(0).GetComponent<InGameMenuHelper>();
		tempObj.transform.GetChild(0).GetComponent<AudioListener>().enabled = true;
		fader.SendMessage ("Fade");

		if (PhotonNetwork.isMasterClient)
		{
			// Only the master sets entry 3 to 100 and then spawns items and sponges, so they are
			// spawned once for the room.
			itemSpawner.GetComponent<ItemSpawner>().chanceOfSpawnMid[3] = 100 ; 
			itemSpawner.SendMessage ("NetworkSpawnObjects") ; 
			spongeSpawner.SendMessage ("NetworkSpawnObjects") ; 
		}
		
		
		gameStateController.SendMessage("StartClocks");
		Debug.LogError ("Clocks Started");
		Debug.LogError ("IsMasterClient?: " + PhotonNetwork.isMasterClient);
		isDad = true ; 

		// "AllScores" must exist in the scene, because its Find result is used without a null
		// check.
		GameObject.Find ("AllScores").SendMessage("UpdateScoreBoard") ; 
		
		if (GameObject.Find ("CenterBig") && GameObject.Find ("CenterSmall"))
		{
			GameObject.Find ("CenterBig").SendMessage ("ActionDone", "Complete chores!") ; 
			GameObject.Find ("CenterSmall").SendMessage ("ActionDone", "You have until 4") ;
		}
	}

	[PunRPC]
	public IEnumerator PlayerSpawnHungryBaby()
	{
		gameStarted = true ; 
		hungryGamesObj.SetActive(true);
		aud.clip = hgSong ; 
		aud.Play() ; 
		menuObj.SendMessage ("CloseMenu");
		
		GameObject tempObj = null ; 
		int spawnNum = Array.FindAll (PhotonNetwork.playerList, p => p.ID < PhotonNetwork.player.ID).Length ; //the player's place in the room, as IDs grow past the spawn count when players leave and join
		// For example, with player IDs 1, 4 and 7, the player with ID 7 has two lower IDs and
		// takes slot 2.
		tempObj = PhotonNetwork.Instantiate("babyObj", hungryGamesSpawnPos[spawnNum].position, hungryGamesSpawnPos[spawnNum].rotation, 0) ; 
		playerObj = tempObj ; 
		tempObj.BroadcastMessage ("SetOwned") ; 
		gameStateController.GetComponent<PhotonView>().RPC ("AddBaby", PhotonTargets.AllBuffered, tempObj) ; 
		
		//sets the input for the character controller
		player1Input.myPlayer = tempObj.GetComponent<FirstPersonController>(); 
		player1Input.babyItem = tempObj.GetComponent<ItemTargeting>();
		player1Input.babyAnim = tempObj.transform.GetChild(1).GetComponent<BabyAnimator>();
		player1Input.igmh = tempObj.transform.GetChild(0).GetComponent<InGameMenuHelper>();
		player1Input.deathCam = tempObj.transform.GetChild(2).GetComponent<DeathCam>();
		tempObj.transform.GetChild(0).GetComponent<AudioListener>().enabled = true;

		tempObj.GetComponent<FirstPersonController> ().allowTurning = true ; 
		hgCountdown.SendMessage ("Countdown") ; 

		yield return new WaitForSeconds (0.05f) ; 
		fader.SendMessage ("Fade");
		isDad = false ; 
	}

	[PunRPC]
	public void RespawnLotsOfPlayers()
	{
		if (isDad)
			PlayerSpawnDad();
		else 
			StartCoroutine (PlayerSpawnBaby());
	}

	[PunRPC]
	public void RespawnHungryPlayers()
	{
		StartCoroutine (PlayerSpawnHungryBaby());
	}

	[PunRPC]
	public void RespawnDadlympians ()
	{
		PlayerSpawnDadlympian();
	}

	/// <summary>
	/// Mode-0 role swap done by the master: it sends the other role to the other client, buffered,
	/// and spawns its own role locally. A master with isDad set makes the other client the baby.
	/// </summary>
	public void RespawnPlayers()
	{
		//if master
		if (PhotonNetwork.isMasterClient)
		{
			if (isDad)
			{
				netView.RPC ("PlayerSpawnBaby", PhotonTargets.OthersBuffered);
				PlayerSpawnDad();
			}
			else
			{
				netView.RPC ("PlayerSpawnDad", PhotonTargets.OthersBuffered) ; 
				StartCoroutine (PlayerSpawnBaby());
			}
		}
	}
	
	// for letting players join the match
	public void OnPhotonPlayerConnected(PhotonPlayer player)
	{
		if (PhotonNetwork.isMasterClient)
		{
			if (curGameMode == 0)
			{
				PhotonNetwork.room.open = false ;
				PhotonNetwork.room.visible = false ; 
				netView.RPC ("Rematch", PhotonTargets.All);
			}
			if (curGameMode == 1)
				netView.RPC ("PlayerJoinedFamilyGathering", player);
			if (curGameMode == 2)
				netView.RPC ("PlayerJoinedHungryGames", player);
			if (curGameMode == 3)
				netView.RPC ("PlayerJoinedDadlympics", player);
			if (curGameMode == 4)
				netView.RPC ("PlayerJoinedDaddysNightmare", player);
		}
	}

	[PunRPC]
	public void SpawnPlayerInLobby (string playerName, PhotonPlayer player)
	{
		if (curGameMode == 1)
			lobbyList.AddBaby (playerName, player);
		if (curGameMode == 2)
			lobbyList2.AddBaby (playerName, player);
		if (curGameMode == 3)
			lobbyList3.AddDaddy (playerName, player);
		if (curGameMode == 4)
			lobbyList4.AddBaby (playerName, player);
	}

    [PunRPC]
    public void PlayerJoinedFamilyGathering()
    {
        curGameMode = 1;
		gameStarted = true ; 
        menuObj.SendMessage("ChangeToMenu", 15);
        netView.RPC("SpawnPlayerInLobby", PhotonTargets.MasterClient, lobbyName, PhotonNetwork.player);
    }

    [PunRPC]
    public void PlayerJoinedHungryGames()
    {
        curGameMode = 2;
		gameStarted = true ; 
        menuObj.SendMessage("ChangeToMenu", 17);
        netView.RPC("SpawnPlayerInLobby", PhotonTargets.MasterClient, lobbyName, PhotonNetwork.player);
    }

    [PunRPC]
    public void PlayerJoinedDadlympics()
    {
        curGameMode = 3;
		gameStarted = true ; 
        menuObj.SendMessage("ChangeToMenu", 18);
        netView.RPC("SpawnPlayerInLobby", PhotonTargets.MasterClient, lobbyName, PhotonNetwork.player);
    }

    [PunRPC]
    public void PlayerJoinedDaddysNightmare()
    {
        curGameMode = 4;
		gameStarted = true ; 
        menuObj.SendMessage("ChangeToMenu", 19);
        netView.RPC("SpawnPlayerInLobby", PhotonTargets.MasterClient, lobbyName, PhotonNetwork.player);
    }
	
	/// <summary>
	/// In mode 0, the master ends the match when the other player leaves. For each camera found, it
	/// turns the player off, stops NetworkMovement on the camera and its parent, shows the win
	/// camera, and opens menu 3 or 4 for the matching role. In other modes, players are only told
	/// through chat.
	/// </summary>
	public IEnumerator OnPhotonPlayerDisconnected(PhotonPlayer player)
	{
		if (PhotonNetwork.isMasterClient && curGameMode == 0)
		{
			GameObject bCam = GameObject.Find ("BabyCam") ; 
			GameObject dCam = GameObject.Find ("DadCam") ;

			gameStateController.SendMessage ("DisableInGameUI") ; 

			if (bCam)
			{
				bCam.SendMessage ("TurnOffPlayer") ; 
				bCam.GetComponent<NetworkMovement>().enabled = false;
				bCam.transform.parent.GetComponent<NetworkMovement>().enabled = false;
				bCam.SendMessage ("ActivateWinCam") ; 
				if (!isDad)
					inGameMenu.SendMessage ("ChangeToMenu", 3) ; 
			}

			if (dCam)
			{
				dCam.SendMessage ("TurnOffPlayer") ; 
				dCam.GetComponent<NetworkMovement>().enabled = false;
				dCam.transform.parent.GetComponent<NetworkMovement>().enabled = false;
				dCam.SendMessage ("ActivateWinCam") ; 
				if (isDad)
					inGameMenu.SendMessage ("ChangeToMenu", 4) ; 
			}

			// With neither camera found yet, it waits 3 seconds and then starts
			// SomeoneDisconnected by name.
			if (!bCam && !dCam)
			{
				yield return new WaitForSeconds (3.0f);
				StartCoroutine("SomeoneDisconnected");
			}
		}
		else if (PhotonNetwork.isMasterClient && curGameMode > 0)
		{
			chatBox.GetComponent<PhotonView>().RPC("SendRPCChat", PhotonTargets.All, "Server", "A player has quit the game");
			// A second message is sent once only one player is left in the room.
			if (PhotonNetwork.playerList.Length <= 1)
				chatBox.GetComponent<PhotonView>().RPC("SendRPCChat", PhotonTargets.All, "Server", "All players have quit the game");

		}
	}
	
	/// <summary>
	/// Repeats the camera shutdown from OnPhotonPlayerDisconnected, without the DisableInGameUI
	/// message.
	/// </summary>
	public void SomeoneDisconnected()
	{
		if (PhotonNetwork.isMasterClient)
		{
			GameObject bCam = GameObject.Find ("BabyCam") ; 
			GameObject dCam = GameObject.Find ("DadCam") ;
			if (bCam)
			{
				bCam.SendMessage ("TurnOffPlayer") ; 
				bCam.GetComponent<NetworkMovement>().enabled = false;
				bCam.transform.parent.GetComponent<NetworkMovement>().enabled = false;
				bCam.SendMessage ("ActivateWinCam") ; 
				if (!isDad)
					inGameMenu.SendMessage ("ChangeToMenu", 3) ; 
			}
			
			if (dCam)
			{
				dCam.SendMessage ("TurnOffPlayer") ; 
				dCam.GetComponent<NetworkMovement>().enabled = false;
				dCam.transform.parent.GetComponent<NetworkMovement>().enabled = false;
				dCam.SendMessage ("ActivateWinCam") ; 
				if (isDad)
					inGameMenu.SendMessage ("ChangeToMenu", 4) ; 
			}
		}
	}

	/// <summary>
	/// Closing and hiding the room before the rematch keeps new players from joining while
	/// RematchAdd compares its vote count with the room's player count.
	/// </summary>
	public void StartMatch_FG()
	{
		PhotonNetwork.room.open = false ;
		PhotonNetwork.room.visible = false ; 
		netView.RPC ("Rematch", PhotonTargets.All);
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so the values run from 0 to 99999998. They
	/// are zero-padded to eight digits, so 42 becomes "00000042".
	/// </summary>
	public void GenerateGameName()
	{
		gameNum = UnityEngine.Random.Range (0, 99999999).ToString("00000000");
	}
	
	public void DisconnectGame()
	{
		PhotonNetwork.LeaveRoom () ; 
	}

	public void ToggleSearching()
	{
		searching = !searching ; 
	}

	/// <summary>
	/// Sends weapons, traps and pickups first, and NetworkSpawnBegin last.
	/// </summary>
	public void SpawnHGObjects()
	{
		hgItemSpawner.SendMessage ("NetworkSpawnWeapons") ; 
		hgItemSpawner.SendMessage ("NetworkSpawnTraps") ; 
		hgItemSpawner.SendMessage ("NetworkSpawnPickups") ; 
		
		hgItemSpawner.SendMessage ("NetworkSpawnBegin") ; 
	}
	//Start Private Functions
	[PunRPC]
	public void PlayerChoreDad(string challengeName, string challengeTime, Transform spawnPos)
	{
		PhotonNetwork.offlineMode = true ; 
		GenerateGameName();
		
		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = false;
		newRoomOptions.maxPlayers = 1 ;
		PhotonNetwork.CreateRoom (gameName + gameNum, newRoomOptions, PhotonNetwork.lobby);
		
		isDad = true ; 
		gameStarted = true ; 
		aud.clip = dadlympicSong ; 
		aud.Play() ; 
		menuObj.SendMessage ("CloseMenu");
		
		GameObject tempObj = null ; 
		int spawnNum = UnityEngine.Random.Range (0, DadlympicsSpawnPoints.Length) ; 
		tempObj = PhotonNetwork.Instantiate("dadObj", spawnPos.position, spawnPos.rotation, 0) ; 
		GameObject.Find ("ChallengeManager").GetComponent<ChallengeManager>().dadObj = tempObj ; 
		tempObj.GetComponent<PhotonView>().RPC ("SetName", PhotonTargets.All, lobbyName) ; 
		playerObj = tempObj ; 
		tempObj.BroadcastMessage ("SetOwned") ; 
		
		//sets the input for the character controll
		player1Input.myPlayer = tempObj.GetComponent<FirstPersonController>(); 
		player1Input.dadItem = tempObj.GetComponent<DadItemTargeting>();
		player1Input.dadCrouch = tempObj.GetComponent<Crouch>();
		player1Input.dadAnim = tempObj.transform.GetChild(1).GetComponent<DadAnimator>();
		player1Input.igmh = tempObj.transform.GetChild(0).GetComponent<InGameMenuHelper>();
		tempObj.transform.GetChild(0).GetComponent<AudioListener>().enabled = true;
		
		if (PhotonNetwork.isMasterClient)
		{
			itemSpawner.GetComponent<ItemSpawner>().chanceOfSpawnMid[3] = 100 ; 
			itemSpawner.SendMessage ("NetworkSpawnObjects") ; 
			spongeSpawner.SendMessage ("NetworkSpawnObjects") ; 
		}
		
		isDad = true ; 
		
		if (GameObject.Find ("CenterBig") && GameObject.Find ("CenterSmall"))
		{
			GameObject.Find ("CenterBig").SendMessage ("ActionDone", challengeName) ; 
			GameObject.Find ("CenterSmall").SendMessage ("ActionDone", challengeTime) ;
		}
		// A "babyObj 1" instance is also spawned at x 99999999, far from every spawn point used
		// here.
		PhotonNetwork.Instantiate("babyObj 1", new Vector3 (99999999, 0, 0), babySpawnPos.rotation, 0) ; 
	}

	[PunRPC]
	public void PlayerChoreBaby(string challengeName, string challengeTime, Transform spawnPos)
	{
		PhotonNetwork.offlineMode = true ; 
		GenerateGameName();
		
		RoomOptions newRoomOptions = new RoomOptions();
		newRoomOptions.isOpen = true;
		newRoomOptions.isVisible = false;
		newRoomOptions.maxPlayers = 1 ;
		PhotonNetwork.CreateRoom (gameName + gameNum, newRoomOptions, PhotonNetwork.lobby);
		
		isDad = false ; 
		gameStarted = true ; 
		aud.clip = hgSong ; 
		aud.Play() ; 
		menuObj.SendMessage ("CloseMenu");
		
		GameObject tempObj = null ; 
		tempObj = PhotonNetwork.Instantiate("babyObj", spawnPos.position, spawnPos.rotation, 0) ; 
		GameObject.Find ("BabyChallengeManager").GetComponent<BabyChallengeManager>().babyObj = tempObj ; 
		tempObj.GetComponent<PhotonView>().RPC ("SetName", PhotonTargets.All, lobbyName) ; 
		playerObj = tempObj ; 
		tempObj.BroadcastMessage ("SetOwned") ; 
		
		//sets the input for the character controll
		player1Input.myPlayer = tempObj.GetComponent<FirstPersonController>(); 
		player1Input.babyItem = tempObj.GetComponent<ItemTargeting>();
		player1Input.babyAnim = tempObj.transform.GetChild(1).GetComponent<BabyAnimator>();
		player1Input.igmh = tempObj.transform.GetChild(0).GetComponent<InGameMenuHelper>();
		tempObj.transform.GetChild(0).GetComponent<AudioListener>().enabled = true;
		
		if (PhotonNetwork.isMasterClient)
		{
			itemSpawner.GetComponent<ItemSpawner>().chanceOfSpawnMid[3] = 100 ; 
			itemSpawner.SendMessage ("NetworkSpawnObjects") ; 
			spongeSpawner.SendMessage ("NetworkSpawnObjects") ; 
		}
		
		isDad = false ; 
		
		if (GameObject.Find ("CenterBig") && GameObject.Find ("CenterSmall"))
		{
			GameObject.Find ("CenterBig").SendMessage ("ActionDone", challengeName) ; 
		}
		// A "dadObj 1" instance is spawned at the same far position as in PlayerChoreDad.
		PhotonNetwork.Instantiate("dadObj 1", new Vector3 (99999999, 0, 0), babySpawnPos.rotation, 0) ; 
	}

	//End Private Functions
}
