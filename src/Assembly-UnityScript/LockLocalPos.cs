/*
 * Pins this object's position every physics step while leaving its rotation free. The anchor is
 * its starting local position, or its starting world position when lockWorldPos is set.
 */
using UnityEngine;

[System.Serializable]
public class LockLocalPos : MonoBehaviour
{

	public Vector3 startPos;

	public float maxTorque;

	public Rigidbody rb;

	private Vector3 startWorldPos;

	public bool lockWorldPos;

	public virtual void Start()
	{
		rb = GetComponent<Rigidbody>();
		startPos = transform.localPosition;
		startWorldPos = transform.position;
		// maxTorque limits angular velocity here, in radians per second, not torque.
		GetComponent<Rigidbody>().maxAngularVelocity = maxTorque;
	}

	public virtual void FixedUpdate()
	{
		if ((! lockWorldPos))
		{
			// Local pinning follows the parent when it moves. World pinning stays fixed in the
			// scene.
			transform.localPosition = startPos;
		}
		else
		{
			transform.position = startWorldPos;
		}
	}

	public virtual void Main()
	{
	}

}
