/*
 * Counts a challenge timer up from StartTimer and colors it gold, then silver, then bronze as it
 * passes gVal and sVal. A negative timer stops the count.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class TimerChallenge : MonoBehaviour
{
	public float timer;
	public Text txt;
	public float gVal;
	public float sVal;
	public Color gCol;
	public Color sCol;
	public Color bCol;
	public ChallengeManager cManager;
	// Use this for initialization
	void Start ()
	{
		txt = GetComponent<Text> ();
		txt.color = gCol;
	}

	// Update is called once per frame
	void Update ()
	{
		if (timer >= 0) {
			timer = (timer) + Time.deltaTime;
			if (timer > gVal) {
				txt.color = sCol;
			}
			if (timer > sVal) {
				txt.color = bCol;
			}
			// The time is rounded to hundredths and padded, so 7.456 shows as 07.46.
			txt.text = (Mathf.Round (timer * 100) / 100).ToString ("00.00");
		}
	}

	public virtual void StartTimer (float totalTime, float gTime, float sTime)
	{
		timer = 0;
		gVal = gTime;
		sVal = sTime;
	}

	public virtual void Main ()
	{
	}

}
