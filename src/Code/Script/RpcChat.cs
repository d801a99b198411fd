/*
 * Runs a chat box on an InputField. openChat opens it, and Return sends nonempty text to all
 * players through the SendRPCChat RPC, tagged with lobbyName. menuButton closes it, and received
 * lines are appended to chatText.
 */
using UnityEngine ;
using UnityEngine.UI ;
using System ;

[Serializable]
public class RpcChat : MonoBehaviour
{
	public Text chatText ;
	public bool openChat ;
	public bool menuButton ;

	private InputField inputField ;
	private PhotonNetworkManager netManager ;
	private bool chatOpen ;

	public void Start()
	{
		inputField = GetComponent<InputField> () ; 
		netManager = GameObject.Find ("NetworkManager").GetComponent<PhotonNetworkManager> () ; 
	}

	public void Update()
	{
		if (chatOpen && Input.GetKeyDown (KeyCode.Return))
		{
			if (inputField.text != string.Empty)
				GetComponent<PhotonView>().RPC ("SendRPCChat", PhotonTargets.All, netManager.lobbyName, inputField.text) ; 
			// The box closes after Return even when the text is empty, clearing and deactivating
			// the field.
			CloseChat () ; 
		}
		else if (chatOpen && menuButton)
			CloseChat () ; 
		else if (!chatOpen && openChat)
		{
			chatOpen = true ; 
			inputField.ActivateInputField () ; 
		}
	}

	void CloseChat()
	{
		chatOpen = false ; 
		inputField.text = string.Empty ; 
		inputField.DeactivateInputField () ; 
	}

	public void SendRPCWithName (string text)
	{
		GetComponent<PhotonView>().RPC ("SendRPCChat", PhotonTargets.All, string.Empty, netManager.lobbyName + text) ; 
	}

	[PunRPC]
	public void SendRPCChat (string sender, string text)
	{
		// An empty sender, as SendRPCWithName passes, gives a line with no "sender: " prefix; that
		// text already begins with lobbyName.
		if (sender == string.Empty)
			chatText.text += text + "\n" ; 
		else
			chatText.text += sender + ": " + text + "\n" ; 
	}

	public void ClearChatBox()
	{
		chatText.text = string.Empty ; 
	}
}
