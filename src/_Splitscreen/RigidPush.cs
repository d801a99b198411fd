/*
 * Pushes non-kinematic rigidbodies that this CharacterController runs into, setting their
 * horizontal velocity one physics step later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RigidPush : MonoBehaviour
{
	public float pushPower = 2.0f;


	public CharacterController controller;

	public void Start() 
	{
		controller = GetComponent<CharacterController>();
	}

	public IEnumerator OnControllerColliderHit (ControllerColliderHit hit) 
	{
	   Rigidbody body = hit.collider.attachedRigidbody;
	   
	   if (body == null || body.isKinematic) 
	   {
	       yield break;
	   }
	   
	   // Hits while moving steeply downward, such as landing on a body, push nothing.
	   if (hit.moveDirection.y < -0.3f) 
	   {
	       yield break;
	   }
	   Vector3 pushDir = new Vector3 (hit.moveDirection.x, 0, hit.moveDirection.z);
	   
	   yield return new WaitForFixedUpdate ();
	   
	   // With pushPower 2, push direction (1,0,0), controller velocity (3,0,0) and mass 4, the
	   // velocity is (2,0,0); heavier bodies move more slowly.
	   body.velocity = pushPower * (pushDir + new Vector3( controller.velocity.x, 0, controller.velocity.z)) / body.mass;

	}
}
