/*
 * Drives a car toward a target point after a key is inserted. It moves only when the key is in,
 * drive is on and the parking brake is off. UseInteract sends the item and user names to every
 * client, which seat the key and play the start and engine sounds. GasPress has to be run as a
 * coroutine to raise gas. Update does nothing until gas passes 0.05.
 */
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class IgnitionScript : MonoBehaviour
{

	public bool parkingBrake;

	public bool inDrive;

	public float gas;

	public float brakeAmount;

	public bool keyIn;

	public Transform car;

	public Transform[] wheels;

	public float speed;

	public GameObject startSound;

	public GameObject engineSound;

	public AudioSource engineSource;

	public Transform targetPos;

	public GameObject fireObj;

	public IgnitionScript()
	{
		parkingBrake = true;
		speed = 5f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (! (gas <= 0.05f))
		{
			Drive();
		}
	}

	public virtual void UseInteract(string[] input)
	{
		// input[0] is the item name and input[1] is the user name, so the array needs at least two
		// entries.
		GetComponent<PhotonView>().RPC("RPCUseInteract", PhotonTargets.All, input[0], input[1]);
	}

	[PunRPC]
	public virtual IEnumerator RPCUseInteract(string itemName, string userName)
	{

		// Strips the last five characters. "Car Key (01)" becomes "Car Key" and matches. Names
		// shorter than five characters throw.
		if (itemName.Substring(0, itemName.Length - 5) == "Car Key")
		{
			GameObject key = GameObject.Find(itemName);
			keyIn = true;

			Instantiate(startSound, transform.position, Quaternion.identity);

			// The user's held item is dropped before the key is reparented to the ignition, so the
			// player no longer holds it.
			GameObject.Find(userName).SendMessage("DropItem");

			key.transform.parent = transform;
			key.transform.localPosition = Vector3.zero;
			key.transform.localRotation = Quaternion.identity * Quaternion.Euler(0, 180, 0);
			key.GetComponent<Rigidbody>().isKinematic = true;


			yield return new WaitForSeconds(0.56f);

			// Replaces the prefab reference with the spawned instance, so engineSource points to
			// the sound playing in the scene.
			engineSound = Instantiate(engineSound, transform.position, Quaternion.identity);
			engineSource = engineSound.GetComponent<AudioSource>();
		}
	}

	public virtual void Drive()
	{
		if ((keyIn && inDrive) && (! parkingBrake))
		{
			// Lerping from the current position each frame with gas as the fraction closes that
			// share of the remaining distance every frame. With gas at 0.5, the gap halves each
			// frame.
			car.position = Vector3.Lerp(car.position, targetPos.position, gas);
		}
		if (engineSource)
		{
			// Pitch rises from 1 toward about 1.5 as gas nears 1.
			engineSource.pitch = 1f + gas / 2f;
		}
		// Checked whether or not the car is moving, so the fire object is enabled whenever the car
		// is within 0.15 units of the target.
		if (Vector3.Distance(car.position, targetPos.position) < 0.15f)
		{
			fireObj.SetActive(true);
		}
	}

	public virtual void ToggleBrake()
	{
		parkingBrake=  ! parkingBrake;
	}

	public virtual void ToggleDrive()
	{
		inDrive=  ! inDrive;
	}

	public virtual IEnumerator GasPress()
	{
		while (gas < 1f)
		{
			// Adds 0.35 per second, so going from 0 to 1 takes about 2.9 seconds, after which the
			// loop stops.
			gas += Time.deltaTime*0.35f;
			yield return null;
		}
	}

	public virtual void BreakPress()
	{
		brakeAmount = 1f;
	}

	public virtual void Main()
	{
	}

}
