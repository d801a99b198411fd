/*
 * Spins clock hands about the object's forward axis once StartTime is called, the minute hand at 6
 * degrees per second and the hour hand at 0.5.
 */
using UnityEngine;

public class ClockVisual : MonoBehaviour
{
	public Transform sHand;
	public Transform mHand;
	public Transform hHand;
	public bool started;
	
	public void  Start (){
		
		}
	
	public void  Update (){
		if (started) {
			mHand.Rotate(transform.forward, Time.deltaTime*6, Space.World);
			hHand.Rotate(transform.forward, Time.deltaTime/2, Space.World);
		}
		}
	
	public void  StartTime (){
		started = true;
		}
}
