/*
 * Toggles a tap over the network. RPCInteract flips state on every client, sends Interact to
 * water, and matches the sound object and particle emission to the new state. It then turns the
 * handle about its right axis for up to half a second. When not connected, Interact does nothing.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class TubHandle : MonoBehaviour
{
  public GameObject particleSys;
  
  public bool state;
  
  public float timer;
  
  public GameObject sinkSound;
  
  public GameObject water;
  
  public PhotonView netView;
  
  public virtual void Start ()
  {
    // Emission starts off to match the initial false state.
    particleSys.GetComponent<ParticleSystem>().enableEmission = false;
    netView = GetComponent<PhotonView>();
  }
  
  public virtual void Interact (GameObject inputObj)
  {
    if (PhotonNetwork.connected) netView.RPC("RPCInteract", PhotonTargets.All, new object[0]);
  }
  
  [PunRPC]
  public virtual IEnumerator RPCInteract ()
  {
    state = !state;
    water.SendMessage("Interact");
    sinkSound.SetActive(state);
    particleSys.GetComponent<ParticleSystem>().enableEmission = state;
    if (state) {
      gameObject.tag = "Turn Off";
      // timer runs from 0 to 0.5 at 90 degrees per second, so a full turn is about 45 degrees. A
      // reversal mid-turn unwinds from the current timer.
      while (!(timer >= 0.5f) && state) {
        transform.RotateAround(transform.position, transform.right, Time.deltaTime * -90f);
        timer += Time.deltaTime;
        yield return null;
      }
    }
    if (!state) {
      gameObject.tag = "Turn On";
      while (!(timer <= 0) && !state) {
        transform.RotateAround(transform.position, transform.right, Time.deltaTime * 90f);
        timer -= Time.deltaTime;
        yield return null;
      }
    }
  }
  
  public virtual void Main ()
  {
  }
}
