/*
 * Spins the object each frame by speed, read as degrees per second on each axis.
 */
using UnityEngine;
using System;

[System.Serializable]
public class BabyArmsFly : MonoBehaviour
{
	public Vector3 speed;
	// Use this for initialization
	void Start ()
	{
	}

	public virtual void LateUpdate ()
	{
		transform.Rotate (speed*Time.deltaTime);
	}

	public virtual void Main ()
	{
	}

}
