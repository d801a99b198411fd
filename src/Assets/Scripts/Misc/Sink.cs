/*
 * Toggles a tap for every client through RPCInteract. Each flip of state is passed on to waterObj,
 * the sound, both particle systems and washScript, the tag swaps between "Turn Off" and "Turn On",
 * and the handle rotates. Interact does nothing when not connected.
 */
using UnityEngine;
using System.Collections;

public class Sink : MonoBehaviour {

    public GameObject particleSys;
    public GameObject particleSys2;
    public bool state;
    public float timer = 0;

    public GameObject sinkSound;
    public PhotonView netView;
    public GameObject waterObj;

    public Vector3 dir;

    public Fridge washScript;

    

	// Use this for initialization
	void Start () {
	    
        // An unset dir defaults to the object's forward axis as the handle's rotation axis.
        if(dir == Vector3.zero)
            dir = transform.forward;

        if (particleSys)
            particleSys.GetComponent<ParticleSystem>().enableEmission = false;
        if (particleSys2)
            particleSys2.GetComponent<ParticleSystem>().enableEmission = false;

        netView = GetComponent<PhotonView>();
	}

    public void Interact()
    {
        if (PhotonNetwork.connected)
        {
            netView.RPC("RPCInteract", PhotonTargets.All);
        }
    }

    [PunRPC]
    public virtual IEnumerator RPCInteract()
    {
        state = !state;

        if (waterObj)
            waterObj.SendMessage("Interact");

        if(sinkSound)
            sinkSound.SetActive(state);

        if (particleSys)
            particleSys.GetComponent<ParticleSystem>().enableEmission = state;
        if (particleSys2)
            particleSys2.GetComponent<ParticleSystem>().enableEmission = state;

        if (washScript)
            washScript.isOn = state;


        if (state)
        {
            gameObject.tag = "Turn Off";
            // timer is a field kept across calls, so the handle turns at 90 degrees per second for
            // up to half a second, about 45 degrees. A toggle partway through ends this loop, and
            // the reverse turn only undoes the time already spent.
            while (timer < 0.5f && state)
            {
                transform.RotateAround(transform.position, dir, Time.deltaTime * -90);
                timer += Time.deltaTime;
                yield return null;
            }
        }
        if(!state)
        {
            gameObject.tag = "Turn On";
            while (timer > 0 && !state)
            {
                transform.RotateAround(transform.position, dir, Time.deltaTime * 90);
                timer -= Time.deltaTime;
                yield return null;
            }
        }
    }
}
