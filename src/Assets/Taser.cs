/*
 * Fires a single taser shot. The holder's ButtonDown sends RPCShoot to all clients, and each
 * client marks the taser as shot, spawns the effect and raycasts forward, so no client can fire it
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
public class Taser : MonoBehaviour
{
    public Transform taserSkel;
    public GameObject cord;
    public bool shot;
    public bool held;
    public GameObject[] rbs;
    public GameObject fx;
    public GameObject taserSound;
    // Start is called before the first frame 
    public void Start()
    {
    }


    public void ButtonDown()
    {

        if (held && !shot)
        {
            GetComponent<PhotonView>().RPC("RPCShoot", PhotonTargets.All);
        }
    }
    [PunRPC]
    public void RPCShoot()
    {
        shot = true;
        Instantiate(fx, transform.position, transform.rotation);
        RaycastHit hit = new RaycastHit();
        if(Physics.Raycast(transform.position, transform.forward, out hit, 1000f, 85200129))
        {
            GameObject target = hit.collider.gameObject;
            // A hit counts only on an object that has a FirstPersonController and is not the root
            // of the taser's own hierarchy. On a hit, the taser is destroyed, though Destroy waits
            // until the frame ends, so the rename below still runs.
            if (target.GetComponent<FirstPersonController>() && target.gameObject != transform.root.gameObject)
            {
                target.SendMessage("Tased");
                Instantiate(taserSound, transform.position, transform.rotation);
                Destroy(gameObject);
            }
        }
        name = "Used " + name;
    }
}
