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
		curBallCount = balls.Length;
		netView = ((UnityEngine.Component)this).GetComponent<PhotonView>();
		startPos = ((UnityEngine.Component)this).transform.position;
		startRot = ((UnityEngine.Component)this).transform.rotation;
		rb = (UnityEngine.Rigidbody)(object)((UnityEngine.Component)this).GetComponent(typeof(UnityEngine.Rigidbody));
	}

	public virtual void ButtonDown()
	{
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
			((UnityEngine.Component)this).transform.position = startPos;
			((UnityEngine.Component)this).transform.rotation = startRot;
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
			UnityEngine.GameObject gameObject = PhotonNetwork.Instantiate(bullet.name, shootPos.position, shootPos.rotation, (byte)0);
			if (!PhotonNetwork.offlineMode)
			{
				PhotonView component = gameObject.GetComponent<PhotonView>();
				object[] value = new object[3]
				{
					((UnityEngine.Component)UnityEngine.Camera.main).transform.forward,
					UnityEngine.Camera.main.name[0].ToString(),
					((UnityEngine.Component)this).gameObject.name
				};
				component.RPC("Fire", PhotonTargets.All, value);
				return;
			}
			UnityEngine.GameObject val = null;
			UnityEngine.GameObject obj = UnityEngine.GameObject.Find("DadCam");
			UnityEngine.GameObject obj2 = UnityEngine.GameObject.Find("BabyCam");
			if (UnityEngine.Vector3.Distance(obj.transform.position, ((UnityEngine.Component)this).transform.position) < UnityEngine.Vector3.Distance(obj2.transform.position, ((UnityEngine.Component)this).transform.position))
			{
				val = obj;
			}
			else
			{
				val = obj2;
			}
			PhotonView component2 = gameObject.GetComponent<PhotonView>();
			object[] value2 = new object[3]
			{
				val.transform.forward,
				val.name[0].ToString(),
				((UnityEngine.Component)this).gameObject.name
			};
			component2.RPC("Fire", PhotonTargets.All, value2);
		}
	}

	[PunRPC]
	public virtual void Reload()
	{
		balls[curBallCount].SetActive(true);
		curBallCount++;
	}
}
