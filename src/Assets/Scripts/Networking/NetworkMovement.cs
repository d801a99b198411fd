/*
 * Keeps an object's local position and rotation in step across clients. Start adds it to the root
 * PhotonView's observed list, and the owner writes both values on each serialize. Other copies
 * store them and ease toward them each frame once a pair has arrived.
 */
using UnityEngine;

public class NetworkMovement : MonoBehaviour 
{
	private PhotonView netView;
	public bool updated;
	
	private Vector3 syncEndPosition = Vector3.zero;
	private Quaternion syncEndRotation = Quaternion.identity;
	
	public void Start()
	{
		netView = transform.root.GetComponent(typeof(PhotonView)) as PhotonView;
		
		netView.ObservedComponents.Add(this);
		
		syncEndPosition = transform.localPosition;
		syncEndRotation = transform.localRotation;
	}
	
	public void Update()
	{
		if(!netView.isMine && updated == true)
		{
			SyncedMovement();
		}
	}
	
	public void SyncedMovement()
	{
		// Each frame covers Time.deltaTime × 5 of the gap, about 8% at 60 fps, so motion eases in
		// and never quite arrives.
		transform.localPosition = Vector3.Lerp(transform.localPosition, syncEndPosition, Time.deltaTime * 5);
		transform.localRotation = Quaternion.Lerp(transform.localRotation, syncEndRotation, Time.deltaTime * 5);
	}
	
	public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if(stream.isWriting == true && netView.isMine == true)
		{
			stream.SendNext(transform.localPosition);
			stream.SendNext(transform.localRotation);
		}
		else if(stream.isReading == true && netView.isMine == false)
		{
			syncEndPosition = (Vector3)stream.ReceiveNext();
			syncEndRotation = (Quaternion)stream.ReceiveNext();
			
			updated = true;
		}
	}
}
