/*
 * Drives a camera after death. By default it looks at a target while slowly orbiting it and
 * sinking, and Space switches to free-flying spectating when the game allows. An open in-game menu
 * forces it back to orbiting, and disabling the component ends spectating.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class DeathCam : MonoBehaviour
{
	public Transform target;
	public float yBoost = 0;
	public bool spectateMode;
	public ActionInput actionInput;
	public SimpleSmoothMouseLook mouseLook;
	public float yAxis;
	public float xAxis;
	public float speed = 0;
	public float normSpeed = 5.0f;
	public float boostSpeed = 8.0f;
	public bool boost;
	public GameObject btnText;
	private MenuController inGameMenu;
	public PhotonNetworkManager netManager;
	public GameStateController gsc;

	public virtual void Start()
	{
		netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
		inGameMenu = GameObject.Find("InGameMenu").GetComponent<MenuController>();
		gsc = GameObject.Find("GameStateController").GetComponent<GameStateController>();
		btnText = GameObject.Find("PressSpaceToSpectate");
	}

	public virtual void OnDisable()
	{
		spectateMode = false;
	}

	public virtual void Update()
	{
		// Any open menu cancels spectating, so the orbit branch below runs.
		if (inGameMenu.curMenu != 0)
		{
			spectateMode = false;
		}
		if (!(spectateMode) || inGameMenu.curMenu != 0)
		{
			// Hides the spectate prompt while a menu is open or a ChallengeManager exists, and
			// otherwise shows it unless the game is over.
			if (inGameMenu.curMenu != 0 || GameObject.Find("ChallengeManager"))
			{
				btnText.GetComponent<Text>().enabled = false;
			}
			else if (!gsc.gameOver)
			{
				btnText.GetComponent<Text>().enabled = true;
			}
			if (mouseLook != null)
			{
				mouseLook.enabled = false;
			}
			transform.LookAt(target);
			if (!(transform.position.y <= 1))
			{
				// Sinks 0.05 units per second while above 1, so going from height 3 to 1 takes 40
				// seconds.
				var y = transform.position.y - Time.deltaTime * 0.05f;
				var pos = transform.position;
				pos.y = y;
				transform.position = pos;
			}
			// RotateAround takes degrees, so 2 per second makes one full orbit in 180 seconds.
			transform.RotateAround(target.position, Vector3.up, 2 * Time.deltaTime);
		}
		else
		{
			btnText.GetComponent<Text>().enabled = false;
			mouseLook.enabled = true;
			speed = !(boost) ? normSpeed : boostSpeed;
			// yAxis and xAxis are public fields this method only reads, and they scale forward and
			// sideways flight.
			transform.position = transform.position + (transform.forward * speed * yAxis * Time.deltaTime + transform.right * speed * xAxis * Time.deltaTime);
		}
		// Spectating needs the game not to be over, allowSpectate to be set, and a game mode other
		// than 0.
		if (Input.GetKeyDown(KeyCode.Space) && !GameObject.Find("GameStateController").GetComponent<GameStateController>().gameOver && netManager.allowSpectate && netManager.curGameMode != 0)
		{
			spectateMode = true;
		}
	}

	public virtual void Main()
	{
	}
}
