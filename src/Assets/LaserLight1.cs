/*
 * Works the same as LaserLight but without the skimmer case. The holder's ButtonDown sends
 * TurnOnRPC or TurnOffRPC to all clients, and each client's Update then raycasts while isOn is set
 * and blinds layer-27 hits.
 */
using UnityEngine;
using UnityEngine.UI;
public class LaserLight1 : MonoBehaviour
{
    public bool held;
    public GameObject laserEffect;
    public bool isOn=false;
    public PhotonView netView;

    // Start is called before the first frame update
    public void Start()
    {
        netView = GetComponent<PhotonView>();
    }


    // Update is called once per frame
    public void Update()
    {
        if (isOn)
        {
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(transform.position, transform.forward, out hit, 1000f, 219417857))
            {
                if (hit.collider.gameObject.layer == 27)
                {
                    hit.collider.gameObject.GetComponent<LaserBlind>().blinded = true;
                }
            }
        }
    }
    public void ButtonDown()
    {
        if (held)
        {
            // The choice depends on whether the effect object is active, not on isOn; the RPCs set
            // both together. The RPC goes to all targets, so the sender applies it too.
            if (laserEffect.activeSelf)
            {
                netView.RPC("TurnOffRPC", PhotonTargets.All);
            }
            else
            {
                netView.RPC("TurnOnRPC", PhotonTargets.All);
            }
        }
    }
    [PunRPC]
    public void TurnOnRPC()
    {
        laserEffect.SetActive(true);
        isOn = true;
    }
    [PunRPC]
    public void TurnOffRPC()
    {
        laserEffect.SetActive(false);
        isOn = false;
    }
}
