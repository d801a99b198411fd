/*
 * Runs an endless random camera tour: NewPos places and turns the camera near one entry of
 * posList, then Move drifts it for 6 to 8 seconds and calls NewPos again.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class RandomCam : MonoBehaviour
{
	public Transform ground;
	public float xMax;
	public float yMax;
	public float zMax;
	public Transform lookTarget;
	public Vector3 direction;
	public GameObject fader;
	public Transform[] posList;
	
	/// <summary>
	/// The Camera component is enabled only after the first placement and a 0.25 s wait.
	/// </summary>
	public IEnumerator Start() {
		NewPos();
		yield return new WaitForSeconds(0.25f);
		GetComponent<Camera>().enabled = true;
	}
	
	public virtual void NewPos() {
		// posList must not be empty, and the integer Range excludes its maximum, so every index
		// can be picked.
		Vector3 pos = posList[UnityEngine.Random.Range(0, posList.Length)].position;
		float x = UnityEngine.Random.Range(pos.x-xMax, pos.x+xMax);
		// Height only rises above the chosen point, so a point with y 2 and a yMax of 1 gives a y
		// from 2 to 3.
		float y = UnityEngine.Random.Range(pos.y, pos.y+yMax);
		float z = UnityEngine.Random.Range(pos.z-zMax, pos.z+zMax);
		transform.position = new Vector3(x, y, z);
		Vector3 dir = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
		int rot = UnityEngine.Random.Range(0, 360);
		Vector3 angles = transform.localEulerAngles;
		angles.y = rot;
		transform.localEulerAngles = angles;
		int rz = UnityEngine.Random.Range(-15, 15);
		angles = transform.localEulerAngles;
		angles.x = rz;
		transform.localEulerAngles = angles;
		StartCoroutine(Move(dir, UnityEngine.Random.Range(6f, 8f)));
	}
	
	public virtual IEnumerator Move(Vector3 dir, float time) {
		float timer = 0;
		bool fadeStarted = new bool();
		while (timer < time) {
			transform.Translate(dir*0.025f*Time.deltaTime);
			timer += Time.deltaTime;
			if (!(timer < time-1f) && !fadeStarted) {
				fadeStarted = true;
			}
			yield return null;
		}
		NewPos();
	}
	
	public virtual void Main() {
	}
}
