/*
 * Makes this object copy a target's world rotation each LateUpdate, then adds fixed offsets to its
 * local Euler angles one axis at a time, until Death stops the updates.
 */
using UnityEngine;

public class ParRotation : MonoBehaviour
{
	public Transform target;
	public float xRot;
	public float yRot;
	public float zRot;


	public bool dead;

	public bool Dad;

	public bool owned;




	public void Start()
	{
	}
	
	public void LateUpdate()
	{
		if( dead == false){

			// The rotation is copied again every frame, so the offsets never build up.
			transform.rotation = target.rotation;

			var x = transform.localEulerAngles.x + xRot;
			var anglesX = transform.localEulerAngles;
			anglesX.x = x;
			transform.localEulerAngles = anglesX;

			var y = transform.localEulerAngles.y + yRot;
			var anglesY = transform.localEulerAngles;
			anglesY.y = y;
			transform.localEulerAngles = anglesY;

			var z = transform.localEulerAngles.z + zRot;
			var anglesZ = transform.localEulerAngles;
			anglesZ.z = z;
			transform.localEulerAngles = anglesZ;
		}

	}

	public void Death(){
		dead = true;
	}

}
