/*
 * Synchronizes a Rigidbody over Photon: the owner streams position, rotation, velocity and angular
 * velocity, and remote copies steer their own physics toward that state. Start registers the
 * component as observed by its PhotonView so OnPhotonSerializeView is called. The reading side
 * sets the targets and updated, which FixedUpdate checks before SyncedMovement pulls the body.
 * Neither side writes or reads until its own timer passes 5 seconds.
 */
using UnityEngine;
using System.Collections;

public class NetworkMovementRB : MonoBehaviour 
{
	/*INITIALIZES VARIABLES NEEDED*/
	private PhotonView netView;
	private Rigidbody rb;
	public bool updated;
	
	private PhotonNetworkManager netManager;
	private Grab pickUpScript;
	
	public bool startFreeze = true;
	
	public float timer;
	
	private float lastSynchronizationTime = 0f;
	private float syncDelay = 0f;
	private float syncTime = 0f;
	private Vector3 syncStartPosition = Vector3.zero;
	private Vector3 syncEndPosition = Vector3.zero;
	private Quaternion syncStartRotation = Quaternion.identity;
	private Quaternion syncEndRotation = Quaternion.identity;
	
	private Vector3 syncVel = Vector3.zero;
	private Vector3 syncAngVel = Vector3.zero;
	private Vector3 syncStartAngVel = Vector3.zero;
	private Vector3 syncEndAngVel = Vector3.zero;
	
	private Vector3 syncPosition = Vector3.zero;
	private Quaternion syncRotation = Quaternion.identity;
	
	public IEnumerator Start()
	{
		timer = 0;
		
		netView = GetComponent(typeof(PhotonView)) as PhotonView;
		rb = GetComponent(typeof(Rigidbody)) as Rigidbody;
		
		netView.ObservedComponents.Add(this);
		
		netView.synchronization = ViewSynchronization.UnreliableOnChange;
		
		pickUpScript = GetComponent(typeof(Grab)) as Grab;
		
		syncEndPosition = transform.position;
		syncEndRotation = transform.rotation;
		
		/*FIXES STARTING GLITCH*/
		if(rb.isKinematic == false && startFreeze == true)
		{
			rb.isKinematic = true;
			yield return new WaitForSeconds(2f);
			rb.isKinematic = false;
		}
	}
	
	public void FixedUpdate()
	{
		timer += Time.deltaTime;
		
		if(!netView.isMine && updated == true)
		{
			SyncedMovement();
		}
	}
	
	public void SyncedMovement()
	{
		// Position is corrected only when the body is more than 4 units off or slower than 1
		// unit/s; otherwise its own velocity, blended on each received update, carries it. With a
		// 0.02 s step the factor is 0.1, closing 10% of the gap per step.
		if(Vector3.Distance(transform.position, syncEndPosition) > 4 || rb.velocity.magnitude < 1f)
		{
			rb.position = Vector3.Lerp(rb.position, syncEndPosition, Time.deltaTime * 5);
		}
		
		if(Quaternion.Angle(rb.rotation, syncEndRotation) > 5)
		{
			
		}
		rb.rotation = Quaternion.Lerp(rb.rotation, syncEndRotation, Time.deltaTime * 5);
	}
	
	public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if(timer > 5f)
		{
			/*UPDATES TRANSFORM VALUES*/
			if(stream.isWriting == true && netView.isMine == true)
			{
				/*SHARE POSITION VECTOR3*/
				stream.SendNext(rb.position);
				/*SHARE ROTATION QUATERNION*/
				stream.SendNext(rb.rotation);
				
				/*SHARE LINEAR VELOCITY VECTOR3*/
				stream.SendNext(rb.velocity);
				/*SHARE ANGULAR VELOCITY VECTOR3*/
				stream.SendNext(rb.angularVelocity);
				
				updated = false;
			}
			else if(stream.isReading == true && netView.isMine == false)
			{
				/*CREATES VARIABLES OF TWO POINTS OF TRANSFORM*/
				syncPosition = (Vector3)stream.ReceiveNext();
				// Reads in the writer's order: position, rotation, velocity, angular velocity.
				// Changing the order on one side alone breaks these casts.
				syncRotation = (Quaternion)stream.ReceiveNext();
				
				syncVel = (Vector3)stream.ReceiveNext();
				syncAngVel = (Vector3)stream.ReceiveNext();
				
				syncStartPosition = rb.position;
				syncEndPosition = syncPosition;
				
				syncStartRotation = rb.rotation;
				syncEndRotation = syncRotation;
				
				updated = true;
				
				if(pickUpScript)
				{
					if(pickUpScript.held == false)
					{
						// Blends the velocity toward the sender's velocity plus the position
						// error, so a lagging copy speeds up. At (0,0,0) with target (1,0,0) and
						// syncVel (2,0,0) it aims at (3,0,0). Skipped while Grab reports held.
						rb.velocity = Vector3.Lerp(rb.velocity, syncVel + (syncEndPosition - rb.position), Time.deltaTime * 5);
					}
				}
				else
				{
					rb.velocity = Vector3.Lerp(rb.velocity, syncVel + (syncEndPosition - rb.position), Time.deltaTime * 5);
					
					// Bodies without Grab snap to the sent velocity when the blend leaves them
					// more than 0.5 apart.
					if(Vector3.Distance(rb.velocity, syncVel) > 0.5f)
					{
						rb.velocity = syncVel;
					}
				}
				
				rb.angularVelocity = Vector3.Lerp(rb.angularVelocity, syncAngVel, Time.deltaTime * 5);
			}
		}
	}
}
