/*
 * Turns this camera on only while the local player's object, netManager.playerObj, is inside its
 * trigger. Start leaves the camera on for one second before turning it off.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class MirrorCam : MonoBehaviour
{
  public Transform mainCam;
  
  public PhotonNetworkManager netManager;
  
  private Camera thisCam;
  
  public virtual IEnumerator Start ()
  {
    thisCam = GetComponent<Camera>();
    netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
    yield return new WaitForSeconds(1f);
    thisCam.enabled = false;
  }
  
  public virtual void OnTriggerEnter (Collider other)
  {
    if (other.gameObject == netManager.playerObj) thisCam.enabled = true;
  }
  
  public virtual void OnTriggerExit (Collider other)
  {
    if (other.gameObject == netManager.playerObj) thisCam.enabled = false;
  }
  
  public virtual void Main ()
  {
  }
}
