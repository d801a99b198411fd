/*
 * Drives three Animator bools from input fields: moving when either axis is beyond 0.1, running
 * and prone. Other code sets the fields on the owner, and Photon serialization copies them to the
 * other copies. GetControls has an empty body.
 */
using UnityEngine;
public class DadAnimator : MonoBehaviour {
		private Animator anim;
		public bool isOwner;
		public float xAxis;
		public float yAxis;
		public bool useButton;
		public bool runButton;
		public bool proneButton;
		float syncHorAxis;
		float syncVerAxis;
		bool syncUse;
		bool syncRun;
		bool syncProne;

        // Use this for initialization
        public void Start () {
			anim = GetComponent<Animator>();
		}
		
		// Update is called once per frame
		 public void  Update (){
		GetControls();
			// A 0.1 dead zone on each axis keeps small drift from starting the move animation.
			if (Mathf.Abs(yAxis) > 0.1f || Mathf.Abs(xAxis) >0.1f)
				anim.SetBool("isMoving", true);
			else
				anim.SetBool("isMoving", false);
			
			if(runButton)
				anim.SetBool("isRunning", true);
			else
				anim.SetBool("isRunning", false);
			if(proneButton)
				anim.SetBool("isProne", true);
			else
				anim.SetBool("isProne", false);
				
		}
		
		public void  ToggleOwner (){
			isOwner = !isOwner;
		}
	
	public void GetControls(){
	}
	
	/// <summary>
	/// Five values are sent in a fixed order, and the reader casts them back in that same order.
	/// </summary>
	public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info){
		if(stream.isWriting){
			syncHorAxis = xAxis;
			syncVerAxis = yAxis;
			syncUse = useButton;
			syncRun = runButton;
			syncProne = proneButton;
			
			stream.SendNext(syncHorAxis);
			stream.SendNext(syncVerAxis);
			stream.SendNext(syncUse);
			stream.SendNext(syncRun);
			stream.SendNext(syncProne);
		}
		else
		{
			
				xAxis = (float)stream.ReceiveNext();
			yAxis = (float)stream.ReceiveNext();
			useButton = (bool)stream.ReceiveNext();
			runButton = (bool)stream.ReceiveNext();
			proneButton = (bool)stream.ReceiveNext();
			
		}
	}
}
