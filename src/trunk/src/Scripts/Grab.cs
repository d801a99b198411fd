/*
 * Makes an object grabbable across the network, using names as identities. Start gives the object
 * a unique name ending in its five-digit view ID, and holders and items are then found with
 * GameObject.Find by name. PickUp and PutDown send RPCs that record or clear the holder's name in
 * holding. While the object is held, FixedUpdate steers it toward a point in front of the holder's
 * first child and tells the holder to drop it once it is more than 5 units away.
 */
using UnityEngine;

public class Grab : MonoBehaviour {

    public Transform target;
    public bool held = false;
    public bool angFreeze = false;
    public int startLayer;
    private PhotonView netView;

    private Rigidbody rb;
    private float grabbedDis;
    private GameObject actionText;

    public string holding = "";
    public string player;
    public PhotonNetworkManager netManager;

    public bool isDildo = false;
    public AchievementManager achievementManager;
    public bool isTrophy = false;
    public string choreDoer;

    public string lastHolder;

    public bool removeClone;

    // Use this for initialization
    void Start () {
        achievementManager = GameObject.Find("AchievementManager").GetComponent<AchievementManager>();
        startLayer = gameObject.layer;
        rb = GetComponent<Rigidbody>();
        netView = GetComponent<PhotonView>();


        actionText = GameObject.Find("ActionText");

        // The strip runs before the suffix is added: "Fork(Clone)" with view ID 12 loses Unity's
        // seven-character "(Clone)" and becomes "Fork00012".
        if (removeClone)
            gameObject.name = gameObject.name.Substring(0, gameObject.name.Length - 7);
        if (isTrophy)
            gameObject.name = "Trophy";

        gameObject.name += netView.viewID.ToString("00000");


        netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();

        if (netManager.isDad)
            player = "DadCam";
        else
            player = "BabyCam";
    }

    public virtual void FixedUpdate()
    {
        if (held && target)
        {
            // Velocity is 15 times the offset to the hold point, capped at 10: an offset of 0.2
            // gives 3 units per second, and an offset of 1 is clamped to 10.
            rb.velocity = Vector3.ClampMagnitude(((target.position + target.forward * grabbedDis) - rb.position) * 15, 10);

            if (Vector3.Distance(transform.position, target.position) >  5)
            {
                GameObject.Find(holding).SendMessage("DropItem2");
            }
        }
    }

    // Update is called once per frame
    public virtual void Update () {
    }

    public virtual void PickUp(Transform input)
    {
        if (isDildo)
            achievementManager.AddToAchievement(2, 1);

        if (PhotonNetwork.connected)
        {
            netView.RPC("RPCPickUp", PhotonTargets.All, input.gameObject.name);
            if (!netView.isMine)
            {
                // Ownership of the view passes to the picking player when another client owns it.
                netView.TransferOwnership(PhotonNetwork.player.ID);
            }
        }
                
        
    }

    [PunRPC]
    public virtual void RPCPickUp(string inputName)
    {
        int holdingLength = Mathf.Clamp(holding.Length, 0, 3);
        // A pick-up succeeds only when the item is free or its current holder's name starts with
        // "Bab", so items can be taken from a baby but from no one else.
        if (holding == "" || holding.Substring(0, holdingLength) == "Bab")
        {
            if (inputName.Substring(0, Mathf.Clamp(inputName.Length, 0, 3)).Equals("Dad") && !netManager.isDad)
            {
                // Layer 2 is Unity's built-in Ignore Raycast layer, set on clients other than the
                // dad's when the dad picks the item up.
                gameObject.layer = 2;
            }
            if (holding.Substring(0, holdingLength) == "Bab")
            {
                GameObject.Find(holding).SendMessage("StealItem2");
            }
            GameObject.Find(inputName).SendMessage("SetItem2", transform.gameObject.name); 
            target = (GameObject.Find(inputName).transform.GetChild(0));
            holding = inputName;
            lastHolder = inputName;
            if (angFreeze)
                rb.constraints = RigidbodyConstraints.FreezeRotation;
            held = true;
            // The distance at pick-up becomes the hold distance that FixedUpdate aims for.
            grabbedDis = Vector3.Distance(rb.position, target.position);
        }
    }

    [PunRPC]
    public virtual void PutDown()
    {
        if (PhotonNetwork.connected)
            netView.RPC("RPCPutDown", PhotonTargets.All);
    }

    [PunRPC]
    public virtual void RPCPutDown()
    {
        holding = "";
        gameObject.layer = startLayer;
        rb.useGravity = true;
        rb.constraints = RigidbodyConstraints.None;
        held = false;
    }

    public virtual void SetChoreDoer(string doer)
    {
        if(PhotonNetwork.connected)
            netView.RPC("SetChoreDoerRPC", PhotonTargets.All, doer);
    }

    [PunRPC]
    public virtual void SetChoreDoerRPC(string doer)
    {
        choreDoer = doer;
    }
}
