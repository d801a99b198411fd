using UnityEngine;

public class InteractSendMessage : MonoBehaviour
{
	public string msg; // Message sent
	public GameObject obj; // Object message sent to
	public string param; // Optional parameter passed with message
	public string msg2; // Second Message sent
	public GameObject obj2; // Second Object message sent to
	public string param2; // 2nd Optional parameter passed with message

	public bool localSend;

	// Networking
	private PhotonView netView;

	public void Start(){ netView = GetComponent<PhotonView>();}

	public void Interact(GameObject inputObj)
	{
		// With localSend, the first message runs only on this client. Otherwise it goes to all
		// clients. The second message always goes to all clients.
		if(obj != null && localSend == false)
			netView.RPC("RPCInteract2", PhotonTargets.All);
		if(obj != null && localSend == true)
			RPCInteract2();
		if(obj2 != null)
			netView.RPC("RPCInteract3", PhotonTargets.All);
	}

	[PunRPC]
	public void RPCInteract2()
	{
		// An empty param sends the message with no argument. Any other value, null included, is
		// passed as the argument.
		if(param != string.Empty)
			obj.SendMessage(msg, param);
		else
			obj.SendMessage(msg);
	}

	[PunRPC]
	public void RPCInteract3()
	{
		if(param2 != string.Empty)
			obj2.SendMessage(msg2, param2);
		else
			obj2.SendMessage(msg2);
	}
}
