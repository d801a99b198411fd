/*
 * Tracks up to ten pieces of meat inside a trigger and relays cooking start and stop messages to
 * each of them whenever cooking is switched on or off.
 */
using UnityEngine;

public class CookingArea : MonoBehaviour
{
	public GameObject[] meatInPan;
	
	public bool canCook;
	
	public bool isGrill;
	public bool choreStarted;
	public GameObject cookChore;
	
	public void  Start (){
		meatInPan = new GameObject[10];
		}
	
	public void  Update (){
		}

	
	public void  CanCook ( bool input  ){
		canCook = input;
		
		if (input)
			StartCooking();
		else
			StopAllCooking();
		}
	
	public void  OnTriggerEnter ( Collider col  ){
		// The length guard keeps Substring(0,3) from throwing on short names. The prefixes match
		// raw meat and the Rare and Well-Done names given during cooking.
		if (col.gameObject.name.Length >= 3) {
			if (col.gameObject.name.Substring(0,3) == "Raw" || col.gameObject.name.StartsWith("Rare", System.StringComparison.Ordinal) || col.gameObject.name.StartsWith("Well-", System.StringComparison.Ordinal)) {
				AddMeat(col.gameObject);
				if (canCook)
					StartCooking();
			}
		}
		}
	
	public void  OnTriggerExit ( Collider col  ){
		if (col.gameObject.name.Length >= 3) {
			if (col.gameObject.name.Substring(0,3) == "Raw" || col.gameObject.name.StartsWith("Rare", System.StringComparison.Ordinal) || col.gameObject.name.StartsWith("Well-", System.StringComparison.Ordinal))
				RemoveMeat(col.gameObject);
		}
		}
	
	public void  StartCooking (){
		for(var i = 0; i < 10; i++)
		{
			if (meatInPan[i])
				meatInPan[i].SendMessage("StartCooking");
		}
		}
	
	public void  StopAllCooking (){
		for(var i = 0; i < 10; i++)
		{
			if (meatInPan[i])
				meatInPan[i].SendMessage("StopCooking");
		}
		}
	
	public void  RemoveMeat ( GameObject input  ){
		for(var i = 0; i < 10; i++)
		{
			// Only the first matching slot is cleared.
			if (meatInPan[i] == input) {
				meatInPan[i].SendMessage("StopCooking");
				meatInPan[i] = null;
				break;
			}
		}
		}
	
	public void  AddMeat ( GameObject input  ){
		for(var i = 0; i < 10; i++)
		{
			// Fills the first empty slot. With all ten taken, the meat is not tracked, and an
			// object already present takes a second slot.
			if (meatInPan[i] == null)
			{
				// On a grill outside challenge mode, the cooking chore starts with the first piece
				// added.
				if (isGrill && !choreStarted && !GameObject.Find("ChallengeManager")) {
					cookChore.SendMessage("StartChore");
					choreStarted = true;
					print("blerg");
				}
				meatInPan[i] = input;
				break;
			}
		}
		}
}
