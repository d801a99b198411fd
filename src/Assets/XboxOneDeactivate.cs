/*
 * Destroys its own GameObject on wake when running on the Xbox One platform.
 */
using UnityEngine;

[System.Serializable]
public class XboxOneDeactivate : MonoBehaviour {
	
	public void Awake () {
		if (Application.platform == RuntimePlatform.XboxOne) {
			Debug.Log("WTF IS GOING ON");
			Destroy(gameObject);
		}
	}
	
	public void Update () {
	
	}
}
