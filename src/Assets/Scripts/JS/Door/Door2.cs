/*
 * Turns a door about its local Z axis and slides it along direction by moveDis at the same time,
 * syncing each toggle over Photon. Interact finds the player's side, using the nearer camera
 * offline, and either broadcasts RPCInteract or starts it as a local coroutine. RPCInteract flips
 * state and drives rotation and position from one timer kept between calls, so both motions end
 * together and a toggle mid-move reverses from the current pose.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Collections;

[Serializable]
public class Door2 : MonoBehaviour
{
    public bool state;
    public PhotonView netView;
    public bool locked;
    public bool oneWay;
    public GameObject actionText;
    public GameObject openSound;
    public GameObject closeSound;
    public Vector3 rotPoint;
    public Quaternion startRot;
    public Quaternion targetRot;
    public int dir;
    public int dir2 = 1;
    public bool useX;
    public bool useY;
    public float doorTurn = 92;
    public float moveDis;
    int startDir;
    /// <summary>
    /// Shared progress of the turn and the slide; t is timer * 2, so 0 is the start pose and 0.5 is
    /// the end pose.
    /// </summary>
    float timer;
    public Vector3 startPos;
    public Vector3 targetPos;
    public Vector3 direction;
    void Start()
    {
        netView = GetComponent<PhotonView>();
        actionText = GameObject.Find("ActionText");
        rotPoint = transform.position;

        if (useY)
            rotPoint.y -= dir2;

        if (useX)
            rotPoint.x -= dir2;

        startRot = transform.rotation;

        startDir = dir;

        if (locked)
            gameObject.name += " (Locked)";

        startPos = transform.position;
        // Example: direction (1,0,0) and moveDis 0.5 put targetPos half a unit along world x from
        // the start.
        targetPos = startPos + (direction * moveDis);
    }

    public void Interact(GameObject inputObj)
    {
        if (!locked)
        {
            var playerPosition = transform.InverseTransformPoint(Camera.main.transform.position);

            if (PhotonNetwork.offlineMode)
            {
                var playerInteract = new Vector3();

                var dadTransform = GameObject.Find("DadCam").transform.position;
                var babyTransform = GameObject.Find("BabyCam").transform.position;

                // Offline, whichever of the two cameras is nearer the door counts as the player.
                playerInteract = Vector3.Distance(dadTransform, transform.position) < Vector3.Distance(babyTransform, transform.position) ? dadTransform : babyTransform;

                playerPosition = transform.InverseTransformPoint(playerInteract);
            }
            if (PhotonNetwork.connected)
                netView.RPC("RPCInteract", PhotonTargets.All, new object[] { playerPosition });
            else
                StartCoroutine(RPCInteract(playerPosition));
        }
        else
            actionText.SendMessage("ActionDone", "This Door is Locked");
    }

    [PunRPC]
    public IEnumerator RPCInteract(Vector3 input)
    {
        if (!locked)
        {
            state = !state;

            if (state == true)
            {
                // With startDir 1 and doorTurn 92, a player at local x below 0 turns the door +92
                // degrees; otherwise, or if oneWay is set, it turns -92.
                if (!oneWay && input.x < 0)
                    dir = startDir;
                else
                    dir = -startDir;

                gameObject.tag = "Close";

                targetRot = startRot * Quaternion.Euler(0, 0, doorTurn * dir);

                // The state check stops this loop on the frame after another toggle; from timer
                // 0.5 to 0.6, clamped Lerp holds the end pose.
                while (timer <= 0.6f && state)
                {
                    transform.rotation = Quaternion.Lerp(startRot, targetRot, timer * 2);
                    transform.position = Vector3.Lerp(startPos, targetPos, timer * 2);
                    timer += Time.deltaTime;
                    yield return null;
                }
            }
            else if (state == false)
            {
                gameObject.tag = "Open";
                while (timer >= -0.1f && !state)
                {
                    transform.rotation = Quaternion.Lerp(startRot, targetRot, timer * 2);
                    transform.position = Vector3.Lerp(startPos, targetPos, timer * 2);
                    timer -= Time.deltaTime;
                    yield return null;
                }
            }
        }
    }

    [PunRPC]
    public void Locked()
    {
        if (!locked)
        {
            locked = true;
            gameObject.name += " (Locked)";
        }
    }

    [PunRPC]
    public void Unlocked()
    {
        if (locked)
        {
            locked = false;
            // Removes the nine-character suffix; the locked guard keeps it from trimming a name
            // that has none.
            gameObject.name = gameObject.name.Substring(0, gameObject.name.Length - " (Locked)".Length);
        }
    }
}
