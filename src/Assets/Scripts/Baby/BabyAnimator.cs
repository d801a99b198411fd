/*
 * Drives the baby's Animator from four input values: Update maps either axis beyond 0.1 to
 * isMoving and the run and use flags to isRunning and Use. OnPhotonSerializeView sends xAxis,
 * yAxis, useButton and runButton when writing and reads them back otherwise, so remote copies
 * animate from the owner's values.
 */
using UnityEngine;

[System.Serializable]
public class BabyAnimator : MonoBehaviour {

	Animator anim;
	public bool isOwner;

	public float xAxis;
	public float yAxis;

	public bool useButton;
	public bool runButton;

	float syncHorAxis;
	float syncVerAxis;
	bool syncUse;
	bool syncRun;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {

		GetControls();

		//Horizontal Movement
		if(Mathf.Abs(yAxis) > 0.1f || Mathf.Abs(xAxis) > 0.1f)
			anim.SetBool("isMoving", true);
		else
			anim.SetBool("isMoving", false);

		//isRunning
		if(runButton)
			anim.SetBool("isRunning", true);
		else
			anim.SetBool("isRunning", false);

		//Use Button Pressed
		if(useButton)
			anim.SetBool("Use", true);
		else
			anim.SetBool("Use", false);
	}

	public void GetControls () {

	}

	public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) {

		GetControls();
		
		//Stream in the values
		if(stream.isWriting) {
			syncHorAxis = xAxis;
			syncVerAxis = yAxis;
			syncUse = useButton;
			syncRun = runButton;
			
			stream.SendNext(syncHorAxis);
			stream.SendNext(syncVerAxis);
			stream.SendNext(syncUse);
			stream.SendNext(syncRun);
		} else {
			// Reads must keep the write order above: two floats, then two bools.
			xAxis = (float)stream.ReceiveNext();
			yAxis = (float)stream.ReceiveNext();
			useButton = (bool)stream.ReceiveNext();
			runButton = (bool)stream.ReceiveNext();
		}
	}

	public void ToggleOwner () {
		isOwner = !isOwner;
	}

	public void Death () {
		anim.SetBool("Death", true);
	}

}
