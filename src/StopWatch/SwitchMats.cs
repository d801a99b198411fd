/*
 * Switch gives this object's renderer the material newMat.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SwitchMats : MonoBehaviour
{
	public Material newMat;
	public SwitchMats ()
	{
	}

	public virtual void Switch ()
	{
		GetComponent<Renderer>().material = newMat;
	}

	public virtual void Main ()
	{
	}

}
