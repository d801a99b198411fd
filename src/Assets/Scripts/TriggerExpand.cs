/*
 * Short-lived shock trigger: on start it can spawn an explosion, then grows from its start scale
 * to newSize over a quarter second and destroys itself. Any non-camera object whose name starts
 * with "Baby", or any object whose name starts with "skin" (routed through its parent), gets
 * ShockedRPC on all clients. If the local player owns it, the shock counts toward achievement 13
 * for a car or 14 for a toaster.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerExpand : MonoBehaviour {

	Vector3 startSize;
	public Vector3 newSize;

	public GameObject explosion;

	public bool isToaster;
	public bool isCar;

	AchievementManager achievementManager;

	// Use this for initialization
	void Start () {
		achievementManager = GameObject.Find("AchievementManager").GetComponent<AchievementManager>();
		
		startSize = transform.localScale;

		if(explosion)
			Instantiate(explosion, transform.position, transform.rotation);

		StartCoroutine(Grow());
	}
	
	public IEnumerator Grow () {
		float timer = 0;
		
		//while not at desired size
		while (timer < 1) {
			transform.localScale = Vector3.Lerp(startSize, newSize, timer);
			// timer rises by 4 per second, so growth lasts 0.25 s, and the last Lerp step may stop
			// just short of newSize.
			timer += Time.deltaTime * 4;
			yield return null;
		}
		
		Destroy(gameObject);
	}

	void OnTriggerEnter (Collider other) {

		GameObject objectTouched = other.gameObject;

		if(objectTouched.name.Length >= 4)
		if(objectTouched.name.Substring(0, 4) == "Baby" || objectTouched.name.Substring(0, 4) == "skin") {

			//Set achievement for shocking yourself with toaster
			if(objectTouched.GetComponentInParent<PhotonView>().isMine == true) {
				if(isCar == true)
					achievementManager.AddToAchievement(13, 1);
				if(isToaster == true)
					achievementManager.AddToAchievement(14, 1);
			}

			if(objectTouched.name.Substring(0, 4) == "skin")
				//send message to BABY, not baby prefab
				objectTouched.transform.parent.gameObject.GetComponent<PhotonView>().RPC("ShockedRPC", PhotonTargets.All);
			else if(!objectTouched.GetComponent<Camera>())
				objectTouched.GetComponent<PhotonView>().RPC("ShockedRPC", PhotonTargets.All);
		}
	}
}
