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
    thisCam = ((Component) this).GetComponent<Camera>();
    netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
    yield return new WaitForSeconds(1f);
    ((Behaviour) thisCam).enabled = false;
  }
  
  public virtual void OnTriggerEnter (Collider other)
  {
    if ((UnityEngine.Object) ((Component) other).gameObject == (UnityEngine.Object) netManager.playerObj) ((Behaviour) thisCam).enabled = true;
  }
  
  public virtual void OnTriggerExit (Collider other)
  {
    if ((UnityEngine.Object) ((Component) other).gameObject == (UnityEngine.Object) netManager.playerObj) ((Behaviour) thisCam).enabled = false;
  }
  
  public virtual void Main ()
  {
  }
}
