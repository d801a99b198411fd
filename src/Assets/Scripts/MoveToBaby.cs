/*
 * Declares a component whose Start and Update do nothing.
 */
using UnityEngine;

public class MoveToBaby : MonoBehaviour
{
	public void Start()
	{
	}
	
	public void Update()
	{
	}
}
