/*
 * Acts as a one-way lock button for an oven door. The first interaction, sent to every client when
 * networked, swaps the image to the locked sprite and color and sends LockCabinet to OvenDoor.
 * Nothing resets locked, so later interactions have no effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class OvenLock : MonoBehaviour {

    public GameObject OvenDoor;
    public Sprite unlockedText;
    public Sprite lockedText;
    public Color unlockedColor;
    public Color lockedColor;
    public Image img;
    public bool locked = false;

    private PhotonView netView;

    // Use this for initialization
    void Start () {
        // img is always replaced with this object's Image, overriding any value set in the
        // Inspector.
        img = GetComponent<Image>();
        netView = GetComponent<PhotonView>();
    }
	
	public virtual void Interact (GameObject inputObj) {
	    if(PhotonNetwork.connected)
            netView.RPC("RPCInteract", PhotonTargets.All);
        else
        {
            if (!locked)
            {
                locked = true;
                img.sprite = lockedText;
                img.color = lockedColor;
                OvenDoor.SendMessage("LockCabinet");
            }
        }
	}

    [PunRPC]
    public virtual void RPCInteract()
    {
        if (!locked)
        {
            locked = true;
            img.sprite = lockedText;
            img.color = lockedColor;
            OvenDoor.SendMessage("LockCabinet");
        }
    }
}
