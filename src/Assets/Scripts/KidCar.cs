using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class KidCar : MonoBehaviour
{
	public bool held = false;
	public GameObject player;
	public Rigidbody rb;
	public Quaternion playerStartRot;

	public float carStartRotY;

	public FirstPersonController playerFPC;
	public Camera cam;

	public bool dad = true; // is dad
	public PhotonView netView;

	public AudioSource honk;

	public void Start()
	{
		rb = GetComponent<Rigidbody>();
		netView = GetComponent<PhotonView>();
		honk = GetComponent<AudioSource>();
	}

	public void Update()
	{
		// If we are not dad, control the car
		if(held && dad == false && netView.isMine)
		{
			// Make sure car can move and is in right place
			if(rb.isKinematic == true)
			{
				rb.isKinematic = false;
			}
			// The car has to be unparented and non-kinematic for the velocity below to move it.
			transform.parent = null;
			transform.rotation = player.transform.rotation;

			// Move character to car
			player.transform.position = transform.position;
			player.transform.position += Vector3.up*0.75f;


			// Maximum car speed is 6m/s, which is also the player speed, so drive
			var moveDir = player.transform.forward*playerFPC.yAxis + player.transform.right*playerFPC.xAxis;
			// Y is forced to 0 every frame. Any input gives exactly 6 m/s, diagonals too. No input
			// gives a zero vector, so the car stops.
			rb.velocity = new Vector3(moveDir.x, 0 , moveDir.z).normalized*6;
		}
	}

	// Track player car is attached to and their rotation
	[PunRPC]
	public void SetHeld(string name, bool isDad)
	{
		// name must match an object in the scene, or the lines below throw on a null.
		GameObject dude = GameObject.Find(name);

		player = dude;
		dad = isDad;

		if(dad == false)
		{
			playerFPC = dude.GetComponent<FirstPersonController>();
			playerFPC.haltInput = true;
			playerFPC.allowTurning = true;

			playerStartRot = player.transform.rotation;

			// Disable Character Controller, need it to start kinematic for child transform to stay
			player.GetComponent<CharacterController>().enabled = false;
		}

		// Only the owning client simulates the car while the kid drives it. Every other client
		// keeps it kinematic.
		if(netView.isMine && dad == false) rb.isKinematic = false;
		else rb.isKinematic = true;
	}

	[PunRPC]
	public void SetUnHeld()
	{
		// Only the kid's changes are undone. The car is left as it was when dad held it.
		if(dad == false)
		{
			playerFPC.haltInput = false;
			playerFPC.allowTurning = false;

			player.GetComponent<CharacterController>().enabled = true;

			rb.isKinematic = false;

			player = null;
			playerFPC = null;
		}
	}

	public void ButtonDown()
	{
		if(held)
		{
			netView.RPC("Honk", PhotonTargets.All);
		}
	}

	[PunRPC]
	public void Honk()
	{
		honk.Play();
	}
}
