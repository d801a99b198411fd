/*
 * Counts timeToDestroy down each frame, then spawns afterSound if set and destroys the object. A
 * value at or below zero destroys it at once.
 */
using UnityEngine;
using System.Collections;

public class DestroyTimer : MonoBehaviour
{
	public float timeToDestroy;
	public GameObject afterSound;

	public void  Start (){
		StartCoroutine(DestroyTime());
		}
	
	public IEnumerator  DestroyTime (){
		while (timeToDestroy > 0) {
			timeToDestroy -= Time.deltaTime;
			yield return null;
		}
		if (afterSound)
			Instantiate(afterSound, transform.position, Quaternion.identity);
		Destroy(gameObject);
		}
}
