using UnityEngine;
using System;

[System.Serializable]
public class SwitchMtas : MonoBehaviour
{
	public Material newMat;
	public SwitchMtas ()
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
