/*
 * Gives the attached Rigidbody one impulse at start, with each axis drawn from -velMax to velMax.
 */
using UnityEngine;

public class RandomVelOnStart : MonoBehaviour {

    public float velMax = 2.5f;

	// Use this for initialization
	void Start () {
        GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-velMax, velMax), Random.Range(-velMax, velMax), Random.Range(-velMax, velMax)), ForceMode.Impulse);
    }
}
