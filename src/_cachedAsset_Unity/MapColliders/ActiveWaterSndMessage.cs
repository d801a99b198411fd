/*
 * Remembers the layer 4 SendObjMessage trigger this object is inside. On the first frame that
 * trigger's hasWater is true it sends msg to obj. activated is never reset, so the message is sent
 * at most once. Leaving any layer 4 SendObjMessage trigger clears curWater.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class ActiveWaterSndMessage : MonoBehaviour
{
  private SendObjMessage curWater;
  
  private bool activated;
  
  public string msg;
  
  public GameObject obj;
  
  public virtual void Start ()
  {
  }
  
  public virtual void Update ()
  {
    if (curWater && !activated && curWater.hasWater) {
      obj.SendMessage(msg);
      activated = true;
    }
  }
  
  public virtual void OnTriggerEnter (Collider other)
  {
    if (other.gameObject.layer == 4 && other.gameObject.GetComponent<SendObjMessage>()) curWater = other.gameObject.GetComponent<SendObjMessage>();
  }
  
  public virtual void OnTriggerExit (Collider other)
  {
    if (other.gameObject.layer == 4 && other.gameObject.GetComponent<SendObjMessage>()) curWater = null;
  }
  
  public virtual void Main ()
  {
  }
}
