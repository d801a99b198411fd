using UnityEngine;

public class OnParentActive : MonoBehaviour 
{
	public GameObject childObj;
	public string message;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	public void Start () 
	{

	}
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	public void OnEnable () 
	{
		// Sends the message on every enable, not once; childObj needs a method of that name.
		childObj.SendMessage(message);
	}
}
