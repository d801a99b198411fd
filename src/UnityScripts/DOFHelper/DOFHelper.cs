/*
 * Every late frame, raycasts forward from the main camera and eases this object toward the last
 * point that ray hit, so the object stays put whenever the ray misses.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class DOFHelper : MonoBehaviour
{
	public Vector3 posTarget;
	private Camera cam;

	public virtual void Start()
	{
	}

	public virtual void LateUpdate()
	{
		var hit = new RaycastHit();
		cam = Camera.main;
		if (cam)
		{
			Vector3 dir = cam.transform.forward;
			if (Physics.Raycast(cam.transform.position, dir, out hit, 1000.0f, 85199873))
			{
				posTarget = hit.point;
			}
		}
		if (!RuntimeServices.EqualityOperator(posTarget, null))
		{
			// A factor of 2×deltaTime covers about 3.3% of the remaining distance per frame at 60
			// fps.
			transform.position = Vector3.Lerp(transform.position, posTarget, 2.0f * Time.deltaTime);
		}
	}

	public virtual void Main()
	{
	}
}
