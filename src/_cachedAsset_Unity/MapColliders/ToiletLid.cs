/*
 * Opens and closes a lid by rotating it about rotAxis around its own position. timer runs from 0
 * to 1 second of rotation. When connected, Interact only sends RPCInteract to all clients; offline
 * it runs the same animation locally at 85 instead of 83 degrees per second. The tag is set to
 * "Open" while opening and "Close" while closing.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class ToiletLid : MonoBehaviour
{
  public Vector3 rotAxis;
  
  public float timer;
  
  public PhotonView netView;
  
  public bool state;
  
  public virtual void Start ()
  {
    netView = GetComponent<PhotonView>();
  }
  
  public virtual IEnumerator Interact (GameObject inputObj)
  {
    // If state is flipped mid-motion, the old loop stops on its state check and the new loop
    // counts timer back from its current value, so the lid reverses from where it is.
    if (PhotonNetwork.connected) netView.RPC("RPCInteract", PhotonTargets.All, new object[0]); else {
      state = !state;
      if (state) {
        gameObject.tag = "Open";
        while (!(timer >= 1f) && state) {
          transform.RotateAround(transform.position, rotAxis, Time.deltaTime * -85f);
          timer += Time.deltaTime;
          yield return null;
        }
      }
      if (!state) {
        gameObject.tag = "Close";
        while (!(timer <= 0) && !state) {
          transform.RotateAround(transform.position, rotAxis, Time.deltaTime * 85f);
          timer -= Time.deltaTime;
          yield return null;
        }
      }
    }
  }
  
  [PunRPC]
  public virtual IEnumerator RPCInteract ()
  {
    state = !state;
    if (state) {
      gameObject.tag = "Open";
      while (!(timer >= 1f) && state) {
        transform.RotateAround(transform.position, rotAxis, Time.deltaTime * -83f);
        timer += Time.deltaTime;
        yield return null;
      }
    }
    if (!state) {
      gameObject.tag = "Close";
      while (!(timer <= 0) && !state) {
        transform.RotateAround(transform.position, rotAxis, Time.deltaTime * 83f);
        timer -= Time.deltaTime;
        yield return null;
      }
    }
  }
  
  public virtual void Main ()
  {
  }
}
