using UnityEngine;

[System.Serializable]
public class LockLocalPos : MonoBehaviour
{

	public Vector3 startPos;

	public float maxTorque;

	public Rigidbody rb;

	private object startPos2;

	public bool lockWorldPos;

	public virtual void Start()
	{
		rb = GetComponent<Rigidbody>();
		startPos = transform.localPosition;
		startPos2 = transform.position;
		GetComponent<Rigidbody>().maxAngularVelocity = maxTorque;
	}

	public virtual void FixedUpdate()
	{
		if ((! lockWorldPos))
		{
			transform.localPosition = startPos;
		}
		else
		{
			transform.position = (Vector3) startPos2;
		}
	}

	public virtual void Main()
	{
	}

}
