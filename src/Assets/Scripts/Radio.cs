/*
 * Switches a radio between playing and silent; state true means silent, with the tag "Turn On"
 * offered next. When networked and unbroken, every client fades pitch and volume through
 * RPCInteract; offline or once broken, Interact only toggles mute. BreakRadio silences a playing
 * radio, then marks it broken, shows smoke and renames the audio object.
 */
using UnityEngine;
using System.Collections;

public class Radio : MonoBehaviour {

    public AudioSource aud;
    public bool state;
    public PhotonView netView;
    public bool broken;

    public GameObject smokeObj;

    // Use this for initialization
    void Start () {
        if(!aud)
            aud = GetComponent<AudioSource>();
        netView = GetComponent<PhotonView>();
    }

    public void Interact(GameObject inputObj)
    {
        if(PhotonNetwork.connected && !broken)
            netView.RPC("RPCInteract", PhotonTargets.All);
        else
        {
            state = !state;

            if (state)
            {
                aud.mute = true;
                gameObject.tag = "Turn On";
            }
            else
            {
                aud.mute = false;
                gameObject.tag = "Turn Off";
            }
        }
    }

    [PunRPC]
    public virtual IEnumerator RPCInteract()
    {
        state = !state;

        if (state)
        {
            // Pitch and volume fall by 2 per second, so a pitch of 1 reaches 0 in about half a
            // second; the loop also ends if state flips back.
            while (aud.pitch > 0 && state)
            {
                aud.volume -= (Time.deltaTime * 2);
                aud.pitch -= (Time.deltaTime * 2);
                yield return null;
            }
            aud.pitch = 0;
            aud.volume = 0;
            gameObject.tag = "Turn On";
        }
        else
        {
            while (aud.pitch < 1 && !state)
            {
                aud.volume += (Time.deltaTime * 2);
                if (aud.volume > 0.7f)
                    aud.volume = 0.7f;
                aud.pitch += (Time.deltaTime * 2);
                yield return null;
            }
            aud.pitch = 1;
            aud.volume = 0.7f;
            gameObject.tag = "Turn Off";
        }
    }

    public void BreakRadio()
    {
        if (!broken)
        {
            // This runs before broken is set, so a networked radio still shuts off through the RPC
            // fade.
            if(!state)
            Interact(null);

            broken = true;
            smokeObj.SetActive(true);
            aud.gameObject.name = "Broken " + aud.gameObject.name;
        }
    }
}
