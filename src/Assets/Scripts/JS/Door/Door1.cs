/*
 * Opens and closes a hinged door through a HingeJoint spring and its Rigidbody. When connected,
 * Interact hands every toggle, locked or not, to RPCInteract on all clients, and that method shows
 * the locked message itself; offline, Interact toggles locally. Opening sets the sign of openSpeed
 * from the player's side, or the hinge spring target for a one-way door; closing snaps back to the
 * rotation saved in Start.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Door1 : MonoBehaviour
{
    public float closed;
    public float open;
    public bool state;
    private HingeJoint hinge;
    public PhotonView netView;
    public bool locked;
    public bool oneWay;
    public GameObject actionText;
    public GameObject openSound;
    public GameObject closeSound;
    public Quaternion startRot;
    public Rigidbody rb;
    public float openSpeed;
    public Vector3 openDir;
    public Vector3 rotAnchor;
    float timer;

    void Start()
    {
        hinge = GetComponent<HingeJoint>();
        netView = GetComponent<PhotonView>();
        actionText = GameObject.Find("ActionText");

        rb = GetComponent<Rigidbody>();

        // Rotation that RPCInteract snaps back to when the door closes.
        startRot = rb.rotation;
    }

    public void Interact(GameObject inputObj)
    {
        Vector3 localObjectPosition = transform.InverseTransformPoint(Camera.main.transform.position);
        if (PhotonNetwork.connected)
        {
            netView.RPC("RPCInteract", PhotonTargets.All, new object[] { localObjectPosition });
        }
        else if (!locked)
        {
            state = !state;

            if (state)
            {
                // openSpeed is positive when the camera is on the door's local +x side and
                // negative otherwise.
                if (localObjectPosition.x > 0)
                {
                    openSpeed = Mathf.Abs(openSpeed);
                }
                else
                {
                    openSpeed = -Mathf.Abs(openSpeed);
                }
                gameObject.tag = "Close";
            }
            else if (!state)
            {
                // JointSpring is a struct, so it is copied, changed and assigned back for the
                // hinge to pick up the new target.
                JointSpring sprng = hinge.spring;
                sprng.targetPosition = closed;
                hinge.spring = sprng;
                gameObject.tag = "Open";
            }
        }
        else
        {
            actionText.SendMessage("ActionDone", "This Door is Locked");
        }
    }

    [PunRPC]
    public void RPCInteract(Vector3 input)
    {
        if (!locked)
        {
            state = !state;

            if (state == true)
            {
                if (!oneWay)
                {
                    if (input.x > 0)
                    {
                        openSpeed = Mathf.Abs(openSpeed);
                    }
                    else
                    {
                        openSpeed = -Mathf.Abs(openSpeed);
                    }
                    gameObject.tag = "Close";
                }
                else
                {
                    JointSpring sprng = hinge.spring;
                    // A one-way door always aims the spring at -open, whatever side the player is
                    // on.
                    sprng.targetPosition = -open;
                    hinge.spring = sprng;
                    gameObject.tag = "Close";
                }
            }
            else if (state == false)
            {
                gameObject.tag = "Open";
                // timer stays at its default 0 in this class, so the body runs once and returns
                // after snapping shut and re-enabling the collider.
                while (timer >= 0)
                {
                    rb.rotation = startRot;
                    GetComponent<Collider>().enabled = true;
                    return;
                }
            }
        }
        else
        {
            actionText.SendMessage("ActionDone", "This Door is Locked");
        }
    }
}
