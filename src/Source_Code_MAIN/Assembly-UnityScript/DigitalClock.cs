/*
 * Shows elapsed game time as a clock where each real minute is one displayed hour, and declares
 * the dad the winner at four o'clock. The master client computes timer from Time.time since
 * StartTime, and other clients take it from the Photon stream.
 */
using UnityEngine;

public class DigitalClock : MonoBehaviour
{
	public int hour = 0;
	public int min = 0;
	string convertedTime;
	UnityEngine.UI.Text textComp;
	float curretTime;
	
	public GameObject gameStateController;
	
	public float timer;
	bool start = false;
	
	bool ended;
	
	float offset;
	
	public void  Start (){
		textComp = GetComponent<UnityEngine.UI.Text>();
		}
	
	public void  Update (){
		if (start) {
			if (PhotonNetwork.isMasterClient)
				timer = Time.time - offset;
			// For example, timer 125.7 truncates to 125, giving min 5 and hour 2, shown as 02:05.
			// Hour 0 shows as 12.
			min = ((int)timer % 60) ;
			hour = ((int)timer / 60) % 60;
			if (hour == 0)
				hour = 12;
			
			convertedTime = hour.ToString("00") + ":" + min.ToString("00");
			
			if (textComp)
				textComp.text = convertedTime;
			
			// Reached 240 seconds after StartTime. The ended flag makes DadWins fire once.
			if (hour == 4)
				MomsHome();
		}
		}
	
	public void  StartTime (){
		start = true;
		offset = Time.time;
		}
	
	public void  MomsHome (){
		if (!ended) {
			gameStateController.SendMessage("DadWins");
			ended = true;
		}
		}

	public void  OnPhotonSerializeView ( PhotonStream stream , PhotonMessageInfo info  ){
		if (stream.isWriting) {
			if (PhotonNetwork.isMasterClient)
				stream.SendNext(timer);
		}
		else {
			timer = (float) stream.ReceiveNext();
		}
		}
}
