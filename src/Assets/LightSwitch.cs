/*
 * Toggles a group of lights and swaps the first material on their fixture objects. Online,
 * Interact sends RPCInteract to every client, and each client flips its own state. Offline, the
 * same toggle runs directly. Each call inverts state, so two calls in a row leave everything as it
 * was.
 */
using UnityEngine;

public class LightSwitch : MonoBehaviour
{
    public GameObject[] lights;
    public GameObject[] lightObj;
    public bool state;
    public Material lightOnMat;
    public Material lightOffMat;
    public PhotonView netView;


    public void Start()
    {
        netView = GetComponent<PhotonView>();
    }
    public void Interact(GameObject inputObj)
    {
        if (PhotonNetwork.connected)
        {
            netView.RPC("RPCInteract", PhotonTargets.All);
        }
        else
        {
            state = !state;
            for (int i = 0; i < lights.Length; i++)
            {
                lights[i].SetActive(state);
            }
            for (int i = 0; i < lightObj.Length; i++)
            {
                if (state)
                {
                    // Renderer.materials returns a copy of the array, so the edited array must be
                    // assigned back for slot 0 to change. The other slots keep their materials.
                    Material[] temp = lightObj[i].GetComponent<Renderer>().materials;
                    temp[0] = lightOnMat;
                    lightObj[i].GetComponent<Renderer>().materials = temp;
                }
                else
                {
                    Material[] temp = lightObj[i].GetComponent<Renderer>().materials;
                    temp[0] = lightOffMat;
                    lightObj[i].GetComponent<Renderer>().materials = temp;
                }
            }
        }
    }
    [PunRPC]
    public void RPCInteract()
    {
        // Runs on every client, including the one that called Interact, so each one flips from its
        // own current state.
        state = !state;
        for (int i = 0; i < lights.Length; i++)
        {
            lights[i].SetActive(state);
        }
        for (int i = 0; i < lightObj.Length; i++)
        {
            if (state)
            {
                Material[] temp = lightObj[i].GetComponent<Renderer>().materials;
                temp[0] = lightOnMat;
                lightObj[i].GetComponent<Renderer>().materials = temp;
            }
            else
            {
                Material[] temp = lightObj[i].GetComponent<Renderer>().materials;
                temp[0] = lightOffMat;
                lightObj[i].GetComponent<Renderer>().materials = temp;
            }
        }
    }
}
