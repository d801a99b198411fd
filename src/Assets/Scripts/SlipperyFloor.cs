using System;
using System.Collections;

[Serializable]
public class SlipperyFloor : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform endpoint1;

	public UnityEngine.Transform endpoint2;

	public UnityEngine.GameObject explosion;

	public virtual void Start()
	{
		endpoint1 = ((UnityEngine.Component)this).transform.GetChild(0);
		endpoint2 = ((UnityEngine.Component)this).transform.GetChild(1);
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		UnityEngine.Object.Destroy((UnityEngine.Object)(UnityEngine.Rigidbody)(object)((UnityEngine.Component)this).GetComponent(typeof(UnityEngine.Rigidbody)));
		if ((UnityEngine.Object)((UnityEngine.Component)other).gameObject.GetComponent(typeof(BabyStats)) != (UnityEngine.Object)null)
		{
			if (UnityEngine.Vector3.Distance(((UnityEngine.Component)other).transform.position, endpoint1.position) > UnityEngine.Vector3.Distance(((UnityEngine.Component)other).transform.position, endpoint2.position))
			{
				((UnityStandardAssets.Characters.FirstPerson.FirstPersonController)(object)((UnityEngine.Component)other).gameObject.GetComponent(typeof(UnityStandardAssets.Characters.FirstPerson.FirstPersonController))).blasted = -1f;
				StartCoroutine(LerpToEndPoint(((UnityEngine.Component)other).transform, endpoint2));
			}
			else if (UnityEngine.Vector3.Distance(((UnityEngine.Component)other).transform.position, endpoint1.position) < UnityEngine.Vector3.Distance(((UnityEngine.Component)other).transform.position, endpoint2.position))
			{
				((UnityStandardAssets.Characters.FirstPerson.FirstPersonController)(object)((UnityEngine.Component)other).gameObject.GetComponent(typeof(UnityStandardAssets.Characters.FirstPerson.FirstPersonController))).blasted = -1f;
				StartCoroutine(LerpToEndPoint(((UnityEngine.Component)other).transform, endpoint1));
			}
			else
			{
				((UnityStandardAssets.Characters.FirstPerson.FirstPersonController)(object)((UnityEngine.Component)other).gameObject.GetComponent(typeof(UnityStandardAssets.Characters.FirstPerson.FirstPersonController))).blasted = -1f;
				StartCoroutine(LerpToEndPoint(((UnityEngine.Component)other).transform, endpoint1));
			}
		}
	}

	public virtual IEnumerator LerpToEndPoint(UnityEngine.Transform baby, UnityEngine.Transform endpoint)
	{
		UnityEngine.Vector3 startPos = baby.position;
		UnityEngine.Vector3 dir = endpoint.position - startPos;
		dir.y = 0f;
		UnityEngine.Quaternion startRot = baby.rotation;
		UnityEngine.Quaternion endRot = UnityEngine.Quaternion.LookRotation(dir);
		float timeOrig = 2f;
		float timer = 0f;
		while (timer < timeOrig)
		{
			((UnityStandardAssets.Characters.FirstPerson.FirstPersonController)(object)((UnityEngine.Component)baby).gameObject.GetComponent(typeof(UnityStandardAssets.Characters.FirstPerson.FirstPersonController))).blasted = -1f;
			baby.position = UnityEngine.Vector3.Lerp(startPos, endpoint.position, timer / timeOrig);
			baby.rotation = UnityEngine.Quaternion.Lerp(startRot, endRot, timer / timeOrig);
			timer += UnityEngine.Time.deltaTime;
			yield return (object)new UnityEngine.WaitForSeconds(0f);
		}
		((UnityStandardAssets.Characters.FirstPerson.FirstPersonController)(object)((UnityEngine.Component)baby).gameObject.GetComponent(typeof(UnityStandardAssets.Characters.FirstPerson.FirstPersonController))).isOwner = true;
		StartCoroutine(((BabyStats)(object)((UnityEngine.Component)baby).gameObject.GetComponent(typeof(BabyStats))).Shocked());
		UnityEngine.Object.Instantiate<UnityEngine.GameObject>(explosion, ((UnityEngine.Component)this).transform.position, ((UnityEngine.Component)this).transform.rotation);
	}
}
