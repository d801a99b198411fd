/*
 * Puts out a candle once a water-carrying object sits in its trigger. The trigger callbacks keep
 * track of the current water source. Update then turns off both flame children, renames the object
 * and, when a challenge is running, tells the candle counter to drop it.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class Candle : MonoBehaviour
{

	public GameObject fireSource;
	public GameObject fireSource2;
	public bool putOut;
	public SendObjMessage curWater;

	public virtual void Start()
	{
		// Start needs the first two children of this transform to be the flame objects. Fewer than
		// two children makes GetChild throw.
		fireSource = transform.GetChild(0).gameObject;
		fireSource2 = transform.GetChild(1).gameObject;
	}

	public virtual void Update()
	{
		// putOut is set inside this block, so it runs at most once per candle, even while the
		// water source stays in the trigger.
		if (curWater && curWater.hasWater && (! putOut))
		{
			putOut = true;
			if (GameObject.Find("ChallengeManager"))
			{
				GameObject.Find("CandleCounter").SendMessage("RemoveObj", gameObject);
			}
			fireSource.SetActive(false);
			fireSource2.SetActive(false);
			// Keeps the last five characters of the old name, so "Candle (12)" becomes "Unlit
			// Candle (12)". A name shorter than five characters makes Substring throw.
			gameObject.name = RuntimeServices.op_Addition("Unlit Candle", gameObject.name.Substring(gameObject.name.Length - 5, 5));
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Layer 4 is Unity's built-in Water layer. Both a layer match and a SendObjMessage
		// component are needed, and the same test in OnTriggerExit clears the reference.
		if ((other.gameObject.layer == 4) && other.gameObject.GetComponent<SendObjMessage>())
		{
			curWater = other.gameObject.GetComponent<SendObjMessage>();
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if ((other.gameObject.layer == 4) && other.gameObject.GetComponent<SendObjMessage>())
		{
			curWater = null;
		}
	}

	public virtual void Main()
	{
	}

	public Candle()
	{
	}

}
