/*
 * Toggles the object between its starting rotation and that rotation turned by rotDir, easing over
 * time. Each RotateObj call flips direction, and a loop already running stops once state changes.
 */
using System.Collections;
using UnityEngine;

public class InteractRot : MonoBehaviour
{
	private bool state = false;
	private Quaternion startRot;
	private Quaternion targetRot;
	public Vector3 rotDir;

	public bool changeTag = false;
	public bool bounceBack = false;

	private float timer = 0;

	public void Start()
	{
		startRot = this.transform.rotation;
		targetRot = startRot*Quaternion.Euler(rotDir);
	}

	public IEnumerator RotateObj()
	{
		state = !state;

		if(state)
		{
			if(changeTag)
				this.gameObject.tag = "Turn On";

			// Rotate to pos
			while(timer <= 1 && state)
			{
				// Lerp clamps at 1, so the turn completes at timer 0.5 even though the loop runs
				// on to 1.
				transform.rotation = Quaternion.Lerp(startRot, targetRot, timer*2);
				timer = timer+Time.deltaTime;
				yield return null;
			}

			// Starts a second call that flips state off and rotates back.
			if(bounceBack)
				Repeat();
		}
		else
		{
			if(changeTag)
				this.gameObject.tag = "Turn Off";

			// Rotate back
			while(timer >= 0 && !state)
			{
				transform.rotation = Quaternion.Lerp(startRot, targetRot, timer*2);
				timer = timer-Time.deltaTime;
				yield return null;
			}
		}
	}

	public void Repeat(){StartCoroutine(RotateObj());}
}
