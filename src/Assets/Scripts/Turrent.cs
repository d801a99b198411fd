/*
 * Mounted turret. While held, it stops the holder's movement but still allows turning, and it
 * fires with a quarter-second cooldown. When released, it snaps back to its start pose and becomes
 * kinematic. Shoot spawns a bullet over the network and tells every client to fire it with a
 * direction, the first letter of a camera name and this turret's name.
 */
using System;

[Serializable]
public class Turrent : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] balls;

	public UnityEngine.GameObject bullet;

	public UnityEngine.GameObject player;

	public UnityEngine.Transform playerStartPos;

	public UnityEngine.Transform shootPos;

	public bool held;

	public bool usingTurrent;

	public int curBallCount;

	public PhotonView netView;

	public UnityEngine.Vector3 startPos;

	public UnityEngine.Quaternion startRot;

	public UnityEngine.Rigidbody rb;

	public float cooldownTime;

	public virtual void Start()
	{
		// The ball count starts full.
		curBallCount = balls.Length;
		netView = GetComponent<PhotonView>();
		startPos = transform.position;
		startRot = transform.rotation;
		rb = GetComponent<UnityEngine.Rigidbody>();
	}

	public virtual void ButtonDown()
	{
		// cooldownTime grows in Update and resets on each shot, so shots are at least 0.25 seconds
		// apart.
		if (held && cooldownTime > 0.25f)
		{
			Shoot();
			cooldownTime = 0f;
		}
	}

	public virtual void Update()
	{
		cooldownTime += UnityEngine.Time.deltaTime;
		if (held)
		{
			player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().haltInput = true;
			player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().allowTurning = true;
			rb.isKinematic = false;
		}
		else
		{
			transform.position = startPos;
			transform.rotation = startRot;
			rb.isKinematic = true;
		}
	}

	[PunRPC]
	public virtual void UseTurrent()
	{
		usingTurrent = true;
	}

	public virtual void Shoot()
	{
		if (curBallCount > 0)
		{
			UnityEngine.GameObject shot = PhotonNetwork.Instantiate(bullet.name, shootPos.position, shootPos.rotation, (byte)0);
			// When online, the local main camera supplies the direction and the name letter.
			if (!PhotonNetwork.offlineMode)
			{
				PhotonView shotView = shot.GetComponent<PhotonView>();
				object[] fireArgs = new object[3]
				{
					UnityEngine.Camera.main.transform.forward,
					UnityEngine.Camera.main.name[0].ToString(),
					gameObject.name
				};
				shotView.RPC("Fire", PhotonTargets.All, fireArgs);
				return;
			}
			UnityEngine.GameObject nearestCam = null;
			UnityEngine.GameObject dadCam = UnityEngine.GameObject.Find("DadCam");
			UnityEngine.GameObject babyCam = UnityEngine.GameObject.Find("BabyCam");
			// When offline, the nearer of DadCam and BabyCam is used instead. Equal distances pick
			// BabyCam.
			if (UnityEngine.Vector3.Distance(dadCam.transform.position, transform.position) < UnityEngine.Vector3.Distance(babyCam.transform.position, transform.position))
			{
				nearestCam = dadCam;
			}
			else
			{
				nearestCam = babyCam;
			}
			PhotonView localShotView = shot.GetComponent<PhotonView>();
			object[] localFireArgs = new object[3]
			{
				nearestCam.transform.forward,
				nearestCam.name[0].ToString(),
				gameObject.name
			};
			localShotView.RPC("Fire", PhotonTargets.All, localFireArgs);
		}
	}

	[PunRPC]
	public virtual void Reload()
	{
		// Requires curBallCount to be below balls.Length. For example, with three balls and a
		// count of 2, ball 2 is shown and the count becomes 3.
		balls[curBallCount].SetActive(true);
		curBallCount++;
	}
}
