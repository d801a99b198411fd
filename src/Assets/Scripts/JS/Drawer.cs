/*
 * Slides a drawer between its start position and an open position offset along direction. Interact
 * toggles state, over Photon through RPCInteract or locally when offline, and only changes target;
 * Update then eases the drawer toward target every frame. While connected, an open dependentD
 * blocks any toggle of this drawer.
 */
using UnityEngine;
using System;
using System.Collections;
using Object = UnityEngine.Object;

[Serializable]
public class Drawer : MonoBehaviour
{
    public float open = 0.75f;
    public Vector3 direction = new Vector3(0, 1, 0);
    bool state;
    Vector3 drawerTarg;
    SpringJoint sprng;
    Rigidbody rb;
    public PhotonView netView;
    public bool move;
    public float timer;
    public Vector3 startPos;
    public Vector3 endPos;
    public Vector3 target;
    public Drawer dependentD;
    public GameObject actionText;
    void Start()
    {
        drawerTarg = transform.position;
        sprng = GetComponent<SpringJoint>();
        rb = GetComponent<Rigidbody>();
        netView = GetComponent<PhotonView>();
        // Example: direction (0,1,0) and open 0.75 put endPos 0.75 below the start; after Start,
        // Update reuses direction to hold the remaining gap.
        direction *= open;
        startPos = transform.position;
        endPos = transform.position - direction;
        target = startPos;

        actionText = GameObject.Find("ActionText");
    }

    void Update()
    {
        direction = (target - transform.position);
        // Each frame covers 5 * deltaTime of the remaining gap, about 8% at 60 fps, so the drawer
        // slows as it nears target.
        transform.position += direction * 5 * Time.deltaTime;
    }

    /// <summary>
    /// This is an iterator, so the caller must start it as a coroutine or none of the body runs.
    /// </summary>
    public IEnumerator Interact(GameObject inputObj)
    {
        if (PhotonNetwork.connected)
        {
            if (dependentD)
            {
                if (!dependentD.state)
                {
                    netView.RPC("RPCInteract", PhotonTargets.All);
                }
                else
                {
                    actionText.SendMessage("ActionDone", "You can't open this drawer!");
                }
            }
            else
            {
                netView.RPC("RPCInteract", PhotonTargets.All);
            }
        }
        else
        {
            state = !state;
            if (state == true)
            {
                target = endPos;
                gameObject.tag = "Close";
                move = true;
                yield return new WaitForSeconds(1);
                move = false;
            }
            else if (state == false)
            {
                target = startPos;
                gameObject.tag = "Open";
            }
        }
    }

    [PunRPC]
    public void RPCInteract()
    {
        state = !state;

        if (state == true)
        {
            target = endPos;
            gameObject.tag = "Close";
        }
        else if (state == false)
        {
            target = startPos;
            gameObject.tag = "Open";
        }
    }
}
