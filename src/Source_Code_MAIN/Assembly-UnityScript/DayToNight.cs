/*
 * Rotates the light about world X at -0.16667 degrees per second for 600 seconds, about -100
 * degrees in total.
 */
using UnityEngine;
using System.Collections;

public class DayToNight : MonoBehaviour
{
	public void  Start (){
		StartCoroutine(Turn());
		}
	
	//slowly turn the light over ten minutes
	public IEnumerator  Turn (){
		float timer = 0;
		while (timer < 600.0f) {
			transform.Rotate(Vector3.right * -0.16667f * Time.deltaTime, Space.World);
			timer += Time.deltaTime;
			yield return null;
		}
		}
}
