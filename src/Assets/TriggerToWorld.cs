/*
 * Moves anything that enters this trigger to height 3.5 and keeps its horizontal position.
 */
using UnityEngine;

[System.Serializable]
public class TriggerToWorld : MonoBehaviour {
	
	public void Start () {
	
	}
	
    public void OnTriggerEnter (Collider other) {
		float targetHeight = 3.5f;
		Vector3 pos = other.transform.position;
		pos.y = targetHeight;
	    other.transform.position = pos;
	}
	
}
