using System;

[Serializable]
public class LaserTrap : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject laserEffect;

	public float laserLength;

	public PhotonView netView;

	public virtual void Start()
	{
		laserEffect.SetActive(true);
		netView = ((UnityEngine.Component)this).GetComponent<PhotonView>();
	}

	public virtual void Update()
	{
		UnityEngine.RaycastHit val = default(UnityEngine.RaycastHit);
		UnityEngine.Debug.DrawRay(((UnityEngine.Component)this).transform.position, ((UnityEngine.Component)this).transform.forward * laserLength, UnityEngine.Color.green);
		if (UnityEngine.Physics.Raycast(((UnityEngine.Component)this).transform.position, ((UnityEngine.Component)this).transform.forward, out val, laserLength, 134742529) && (UnityEngine.Object)((UnityEngine.Component)val.collider).gameObject.GetComponent(typeof(BabyStats)) != (UnityEngine.Object)null)
		{
			UnityEngine.Debug.Log((object)"hit");
			((BabyStats)(object)((UnityEngine.Component)val.collider).gameObject.GetComponent(typeof(BabyStats))).LaserCook();
		}
	}
}
