/*
 * Implements a foam-ball blaster and the balls it fires, with ammo shown as ball models on the
 * blaster that are hidden on firing and shown again on reload. Shoot sends ShootRPC to all
 * clients, network-instantiates a ball and sends it a Fire RPC carrying the shooter camera's
 * forward vector, the first letter of that camera's name and the blaster's name, which the ball
 * uses to find its blaster. A fired ball can be picked up to send a reload, can hit a first-person
 * player once, and can finish a challenge by passing through a Loop.
 */
using UnityEngine;

[System.Serializable]
public class Ball : MonoBehaviour {

	public Blaster blaster;
	public bool hit;
	public AudioSource[] yaySounds;
	public GameObject explosion;
	public GameObject triggerKill;
	public AudioSource explosionSound;
	public bool cannon;
	public int challengeId = 7;
	public void Start () {
		gameObject.name = "Foam Ball";
	}

	public void Update()
	{
		// The else binds to the inner if: a ball whose blaster is held is untagged, otherwise it
		// is tagged Eat; a ball that was never fired has no blaster and keeps its tag.
		if(blaster)
			if(blaster.held) gameObject.tag = "Untagged";
			else gameObject.tag = "Eat";
	}

	public void PickUp(Transform input) {
		if (blaster.held) {
			// Reload goes to the PhotonView on the parent of the first object named Grip, then the
			// ball removes itself on every client.
			GameObject.Find ("Grip").transform.parent.gameObject.GetComponent<PhotonView> ().RPC ("Reload", PhotonTargets.All);
			GetComponent<PhotonView>().RPC("Destroy", PhotonTargets.All);
		}
	}

	public void Interact(GameObject inputObj) {
		if (blaster.held) {
			GameObject.Find ("Grip").transform.parent.gameObject.GetComponent<PhotonView> ().RPC ("Reload", PhotonTargets.All);
			GetComponent<PhotonView>().RPC("Destroy", PhotonTargets.All);
		}
	}

	[PunRPC]
	public void Destroy()
	{
		Destroy(gameObject);
	}

	[PunRPC]
	public void Fire(Vector3 dir, string shooterInitial, string blasterName)
	{
		// The first letter of the camera name identifies the shooter; a "D" shot gets an extra
		// upward impulse of 5 before the forward impulse of 20.
		if(shooterInitial == "D") GetComponent<Rigidbody>().AddForce(Vector3.up * 5, ForceMode.Impulse);
		blaster = GameObject.Find(blasterName).GetComponent<Blaster>();
		GetComponent<Rigidbody>().AddForce(dir * 20, ForceMode.Impulse);
	}

	public void OnCollisionEnter(Collision other)
	{
		// hit makes each ball report BallBlasted at most once, and cannon balls never do.
		if(other.collider.gameObject.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>() && !cannon && !hit)
		{
			hit = true;
			other.collider.SendMessage("BallBlasted");
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		// Only counts while a BabyChallengeManager exists; the ball then finishes challengeId and
		// removes the Loop's parent object.
		if(GameObject.Find("BabyChallengeManager") && other.gameObject.name == "Loop")
		{
			GameObject.Find("BabyChallengeManager").GetComponent<BabyChallengeManager>().FinishChallenge(challengeId);
			yaySounds[Random.Range(0, yaySounds.Length)].Play();
			Instantiate(explosion, other.gameObject.transform.position, other.gameObject.transform.rotation);
			Instantiate(triggerKill, other.gameObject.transform.position, other.gameObject.transform.rotation);
			explosionSound.Play();
			Destroy(other.transform.parent.gameObject);
		}
	}
}

[System.Serializable]
public class Blaster : MonoBehaviour {
	
	public GameObject[] balls;
	public GameObject bullet;
	public int curBallCount;
	public Transform shootPos;
	public bool held;
	public AudioSource aud;
	public PhotonView netView;
	public void Start () {
		aud = GetComponent<AudioSource> ();
		// Starts full, with one shot per ball model.
		curBallCount = balls.Length;
		netView = GetComponent<PhotonView> ();
	}		

	public void ButtonDown()
	{
		if(held)
		Shoot();
	}

	public void Shoot()
	{
		if(curBallCount > 0)
		{
			netView.RPC ("ShootRPC", PhotonTargets.All);
			GameObject ball = PhotonNetwork.Instantiate(bullet.name, shootPos.position, shootPos.rotation, 0);
			if(!PhotonNetwork.offlineMode)
			ball.GetComponent<PhotonView>().RPC("Fire", PhotonTargets.All, Camera.main.transform.forward, Camera.main.name[0].ToString(), gameObject.name);
			else
			{
				GameObject nearerCam = null;
				
				GameObject dadCam = GameObject.Find("DadCam");
				GameObject babyCam = GameObject.Find("BabyCam");
				
				// In offline mode the direction and initial come from whichever of DadCam and
				// BabyCam is closer to the blaster; a tie picks BabyCam.
				if(Vector3.Distance(dadCam.transform.position, transform.position) < Vector3.Distance(babyCam.transform.position, transform.position))
				{
					nearerCam = dadCam;
				}
				else
				{
					nearerCam = babyCam;
				}
				ball.GetComponent<PhotonView>().RPC("Fire", PhotonTargets.All, nearerCam.transform.forward, nearerCam.name[0].ToString(), gameObject.name);
			}
		}
	}

	[PunRPC]
	public void ShootRPC()
	{
		// Ammo is not spent while a BabyChallengeManager exists. Otherwise the count drops first
		// and is then used as the index: with 3 balls the count goes to 2 and balls[2] is hidden.
		if(!GameObject.Find("BabyChallengeManager"))
		{
			curBallCount --;
			balls[curBallCount].SetActive(false);
		}
		aud.Play();
	}

	[PunRPC]
	public void Reload()
	{
		if(!GameObject.Find("BabyChallengeManager"))
		{
			// Mirror of ShootRPC: the current count is the index of the last hidden ball, so with
			// a count of 2 balls[2] is shown and the count returns to 3.
			balls[curBallCount].SetActive(true);
			curBallCount ++;
		}
	}
}
