using UnityEngine;

public class RemoveClone : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Strips the seven-character "(Clone)" suffix Unity adds on Instantiate; names shorter
        // than seven throw.
        gameObject.name = gameObject.name.Substring(0, gameObject.name.Length - 7);
	}
}
