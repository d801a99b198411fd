/*
 * Turns a laser on and off for every networked player and, while it is on, marks what it hits on
 * layer 27 as blinded. A skimmer copy never lights up. Instead, it moves its second child between
 * layers as it is picked up and dropped. ButtonDown sends the toggle as an RPC, the RPC handlers
 * set isOn, and Update reads isOn each frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class LaserLight : MonoBehaviour
{
    public bool held;
    public GameObject laserEffect;
    public bool isOn = false;
    public PhotonView netView;
    public bool isSkimmer;
    // Start is called before the first frame update
    public void Start()
    {
        netView = GetComponent<PhotonView>();
    }


    // Update is called once per frame
    public void Update()
    {
        if (isOn && !isSkimmer)
        {
            RaycastHit hit = new RaycastHit();
            // The cast reaches 1000 units and tests only the layers in the mask. This class sets
            // blinded to true but never clears it.
            if (Physics.Raycast(transform.position, transform.forward, out hit, 1000f, 219417857))
            {
                if (hit.collider.gameObject.layer == 27)
                {
                   
                    hit.collider.gameObject.GetComponent<LaserBlind>().blinded = true;
                }
            }
        }
        if (isSkimmer)
        {
            if (held)
            {
                // Layer 2 is Unity's built-in Ignore Raycast layer, so raycasts skip a held
                // skimmer's second child; layer 0 puts it back on Default.
                transform.GetChild(1).gameObject.layer = 2;
            }
            else
            {
                transform.GetChild(1).gameObject.layer = 0;
            }
        }
    }
    public void ButtonDown()
    {
        if (held && !isSkimmer)
        {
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
        if (!isSkimmer)
        {
            laserEffect.SetActive(true);
            isOn = true;
        }
    }
    [PunRPC]
    public void TurnOffRPC()
    {
        if (!isSkimmer)
        {
            laserEffect.SetActive(false);
            isOn = false;
        }
    }
}
