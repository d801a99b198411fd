/*
 * Makes an object something players can pick up, take from one another and drop, with every change
 * broadcast over Photon. Interact sends the interacting player's name to RPCInteract, which picks
 * that player's hold point and tells the player, through SetItem, to take the item; RPCGrab must
 * run after that, because it uses curHoldPos. A held item is either parented to the hold point or,
 * without useParent, pulled toward its holder by velocity in Update. RPCDrop undoes the grab and
 * hands motion back to NetworkMovementRB.
 */
using UnityEngine;
using System.Collections;
using System;
using Object=UnityEngine.Object;

[Serializable]
public class Fork : MonoBehaviour
{
    Rigidbody rb;
    public Transform babyHoldPos;
    public Transform dadHoldPos;
    public Transform curHoldPos;
    public bool held;
    public PhotonView netView;
    public Collider mainCol;
    public Collider triggerCol;
    public int startLayer;
    public bool changeName = true;
    public Material[] seeThroughMats;
    public String[] blockNames;
    public Color[] blockColors;
    public bool addNetID = true;
    public bool useParent = true;
    public Transform parentPos;
    private GameObject actionText;
    public bool babyGate;
    public bool babyCantGrab;
    public bool kineticAtStart;
    public bool isGasCan;
    public PhotonNetworkManager netManager;
    public GameObject objToActivateWhenHeld;
    void Start()
    {
        netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();

        actionText = GameObject.Find("ActionText");
        if (!changeName)
            gameObject.name += "1234567";

        rb = GetComponent<Rigidbody>();
        netView = GetComponent<PhotonView>();

        startLayer = gameObject.layer;
        // Cuts the last seven characters: with changeName off these are the seven just added, so
        // the name is unchanged; with it on, seven characters of the original name are removed.
        gameObject.name = gameObject.name.Substring(0, gameObject.name.Length - 7);

        if (addNetID)
            gameObject.name += netView.viewID.ToString("00000");

        if (kineticAtStart)
            rb.isKinematic = true;
    }

    void Update()
    {
        if (held && useParent)
        {
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
        }

        if (held && !useParent && parentPos)
        {
            // Aims two units ahead of parentPos along its forward; a gap of 0.4 gives a speed of
            // 6, and any gap over about 0.67 is clamped to 10.
            rb.velocity = Vector3.ClampMagnitude(((parentPos.position + (parentPos.forward * 2)) - rb.position) * 15, 10);
        }
    }

    public void Interact(Transform input)
    {
        // Only the name is sent, and every client looks the player up with GameObject.Find, so
        // that name needs to be unique in the scene.
        if (PhotonNetwork.connected)
            netView.RPC("RPCInteract", PhotonTargets.All, new object[] { input.gameObject.name });
    }

    [PunRPC]
    public IEnumerator RPCInteract(string inputName)
    {
        print(inputName);
        var input = GameObject.Find(inputName).transform;
        if (!held)
        {
            // Names starting with Bab use BabyHoldPos and all others use DadHoldPos; the name
            // needs at least three characters for Substring.
            if (input.gameObject.name.Substring(0, 3) == "Bab")
            {
                curHoldPos = input.FindDeepChild("BabyHoldPos");
                input.gameObject.SendMessage("SetItem", gameObject.transform.gameObject.name);
            }
            else
            {
                curHoldPos = input.FindDeepChild("DadHoldPos");
                input.gameObject.SendMessage("SetItem", gameObject.transform.gameObject.name);
            }
        }
        else if (input.gameObject.name.Substring(0, 3) == "Dad" && netManager.curGameMode != 4)
        {
            // Only a Dad can take an item that is already held, and not in game mode 4: the
            // current holder drops it, that holder's owner is told, and after one frame the Dad
            // takes it.
            transform.root.SendMessage("DropItem");
            if (transform.root.gameObject.GetComponent<PhotonView>().isMine)
            {
                actionText.SendMessage("ActionDone", "Your Daddy took the " + gameObject.name.Substring(0, gameObject.name.Length - 5));
            }
            curHoldPos = input.FindDeepChild("DadHoldPos");
            yield return null;
            input.gameObject.SendMessage("SetItem", gameObject.transform.gameObject.name);
        }

        if (isGasCan)
            input.gameObject.SendMessage("DropLeftItem", gameObject.transform.gameObject.name);
    }

    public void Grab()
    {
        if (PhotonNetwork.connected)
            netView.RPC("RPCGrab", PhotonTargets.All);
    }

    public void SendDestroy()
    {
        netView.RPC("RPCDestroy", PhotonTargets.All);
    }

    [PunRPC]
    public void RPCDestroy()
    {
        Destroy(gameObject);
    }

    [PunRPC]
    public void RPCGrab()
    {
        if (objToActivateWhenHeld)
            objToActivateWhenHeld.SetActive(true);

        GetComponent<NetworkMovementRB>().enabled = false;
        held = true;
        if (useParent)
            rb.isKinematic = true;

        if (mainCol && useParent)
            mainCol.enabled = false;

        if (useParent)
            rb.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;

        if (triggerCol)
            triggerCol.enabled = true;
        if (useParent)
        {
            transform.SetParent(curHoldPos);
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
        }
        else
        {
            // When not parented, Update steers the item toward the holder's root every frame.
            parentPos = curHoldPos.root;
            return;
        }
    }

    public void Drop(Vector3 input)
    {
        if (PhotonNetwork.connected)
            netView.RPC("RPCDrop", PhotonTargets.All, new object[] { input });
    }

    public void ChangeMaterials()
    {
        if (GetComponent<Renderer>())
            GetComponent<Renderer>().materials = seeThroughMats;
    }

    [PunRPC]
    public void RPCDrop(Vector3 input)
    {
        if (objToActivateWhenHeld)
            objToActivateWhenHeld.SetActive(false);

        if (useParent)
            rb.constraints = RigidbodyConstraints.None;
        held = false;
        gameObject.layer = startLayer;
        if (mainCol)
            mainCol.enabled = true;

        if (triggerCol)
            triggerCol.enabled = false;
        rb.isKinematic = false;

        if (babyGate)
        {
            rb.isKinematic = true;
            transform.rotation = Quaternion.Euler(270, 0, 0);
            // Reads transform.parent before the useParent block below clears it; the gate ends up
            // at its holder's root rotation turned 270 degrees about X.
            transform.rotation = transform.parent.root.rotation;
            transform.rotation = transform.rotation * Quaternion.Euler(270, 0, 0);
        }

        if (useParent)
        {
            transform.parent = null;
            // A zero input leaves the item where it was released.
            if (input != Vector3.zero)
                transform.position = input;
            if (!babyGate)
                transform.position = new Vector3(transform.position.x, transform.position.y + 0.05f, transform.position.z);
        }
        else
        {
            parentPos = null;
        }

        GetComponent<NetworkMovementRB>().enabled = true;
    }
}
