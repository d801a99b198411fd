/*
 * Lowers the camera and shrinks the CharacterController for crouch (height 1.4) or prone (height
 * 1). When both buttons are up, it sphere-casts upward to keep the low pose while something is
 * overhead, otherwise it restores height 2.8 and eases the center back. The owner copies its
 * button fields after SetOwned, and other copies take btnDown and btn2Down from the Photon stream.
 */
using UnityEngine;
public class Crouch : MonoBehaviour {
		public Transform crouchBone;
		public float crouchHeight;
		public float proneHeight;
		public float proneDis;

		public Transform cam;

		public bool btnDown = false;
		public bool btn2Down = false;

		public bool owned = false;

		public CharacterController charCont;
		public UnityStandardAssets.Characters.FirstPerson.FirstPersonController charContScript;
	public bool crouchButton;
	public bool proneButton;
		float camStartY;
	float camStartZ;

        // Use this for initialization
        public void  Start (){
		camStartY = cam.localPosition.y;
		camStartZ = cam.localPosition.z;
			charCont = GetComponent<CharacterController>();
		charContScript = charCont.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>();
		
		}
		
		public bool goBack;
	public void  Update (){
		// GetControls only writes the button states when owned, so remote copies keep the streamed
		// values.
		if(!charContScript.haltInput)GetControls();
		
		// Crouch takes priority when both buttons are down.
		if(btnDown){
			cam.localPosition = new Vector3(cam.localPosition.x, camStartY + crouchHeight, cam.localPosition.z);
			
			charCont.height = 1.4f;
			charCont.center = Vector3.Lerp(charCont.center, new Vector3(0,-0.6f, -0.28f), Time.deltaTime * 15);
			goBack = false;
		}
		else if (btn2Down)
		{
			cam.localPosition = new Vector3(cam.localPosition.x, camStartY + proneHeight, cam.localPosition.z);
			cam.localPosition = new Vector3(cam.localPosition.x, cam.localPosition.y ,camStartZ + proneDis);
			charCont.height = 1;
			charCont.center = Vector3.Lerp(charCont.center, new Vector3(0, -0.8f, 0.9f), Time.deltaTime * 15);
			goBack = false;
			
		}
		else
		{
			if(!btnDown && !btn2Down){
			RaycastHit hit = new RaycastHit();
			// Only one height branch can run in a frame, because the first either keeps height 1
			// or sets it to 2.8. Each branch therefore inverts the original mask exactly once, so
			// the cast skips those layers.
			int layerMask = 671088640; //baby, dad and trigger
			
			if(charCont.height == 1){
			layerMask = ~layerMask;
			if(Physics.SphereCast(transform.position, 0.3f, Vector3.up, out hit,1000,layerMask)){
					
					// Something within 1.8 above holds the prone camera. A farther hit restores
					// full height and starts the ease back.
					if(hit.distance <= 1.8f){
					cam.localPosition = new Vector3(cam.localPosition.x, camStartY + proneHeight, cam.localPosition.z);
					cam.localPosition = new Vector3(cam.localPosition.x, cam.localPosition.y ,camStartZ + proneDis);
					
					}
					else
					{
						charCont.height = 2.8f;
						goBack = true;
					}
				}
			}
				if(charCont.height == 1.4f){
					layerMask = ~layerMask;
			if(Physics.SphereCast(transform.position, 0.3f, Vector3.up, out hit,1000,layerMask)){
					
					if(hit.distance <= 1.4f){
					cam.localPosition = new Vector3(cam.localPosition.x, camStartY + crouchHeight, cam.localPosition.z);
					
					}
					else
					{
						charCont.height = 2.8f;
						goBack = true;
					}
				}
			}
			}
			// goBack keeps lerping the center toward standing over the following frames until
			// crouch or prone clears it.
			if(goBack){
			charCont.center = Vector3.Lerp(charCont.center, new Vector3(0,0.1f, -0.28f), Time.deltaTime * 15);
			}
		}
	}
	
	
       /// <summary>
       /// Runs after Update and animation, so the crouch bone's z offset is applied on top of the
       /// animated pose.
       /// </summary>
       public void  LateUpdate()
       {
		   if (btnDown){
               Vector3 newPosition = crouchBone.localPosition; 
               newPosition.z = crouchHeight;
               crouchBone.localPosition = newPosition;
           }
        }

		public void GetControls()
		{
			if(owned)
			{
				btnDown = crouchButton;
				btn2Down = proneButton;
			}
		}
		
		public void  SetOwned (){
			owned = true;
		}
		
		
		/// <summary>
		/// The writer calls GetControls first so the bools it sends are current. Both sides use the
		/// order crouch, then prone.
		/// </summary>
		public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info){
		if(stream.isWriting){
			bool syncUseB = false;
			bool syncUseC = false;
			GetControls();
			
			syncUseB = btnDown;
			stream.Serialize(ref syncUseB);
			
			syncUseC = btn2Down;
			stream.Serialize(ref syncUseC);
		}
		else
		{
			bool syncUseB = (bool)stream.ReceiveNext();
			bool syncUseC = (bool)stream.ReceiveNext();
			btnDown = syncUseB;
			btn2Down = syncUseC;
		}
	}
}
