using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class BathWater : MonoBehaviour
{
  public float fillSpeed;
  
  public float emptySpeed;
  
  public float fullHeight;
  
  public float drownHeight;
  
  public bool babyIn;
  
  public List<GameObject> babys;
  
  public List<float> babyHeight;
  
  private float curHeight;
  
  private float startHeight;
  
  private bool drownable;
  
  private bool lastFrameState;
  
  public bool state;
  
  public bool toilet;
  
  public float floatSpeed;
  
  public bool useZ;
  
  public BathWater ()
  {
    babys = new List<GameObject>();
    babyHeight = new List<float>();
    floatSpeed = 3f;
  }
  
  public virtual void Start ()
  {
    startHeight = ((Component) this).transform.localPosition.y;
    curHeight = startHeight;
    if (toilet) StartCoroutine(Interact ());
  }
  
  public virtual void Update ()
  {
    for (int i = 0; i < babys.Count; i++) {
      if (!(curHeight < drownHeight) && (bool) babys[i].GetComponent<BabyStats>()) {
        BabyStats component = babys[i].GetComponent<BabyStats>();
        component.SendMessage(component.hasFloaty ? "DrowningOff" : "DrowningOn");
        if (!component.hasFloaty) component.drownness += 25f * Time.deltaTime; else {
          float y = babyHeight[i];
          Vector3 position = ((Component) component).gameObject.transform.position;
          position.y = y;
          ((Component) component).gameObject.transform.position = position;
        }
      }
      else babys[i].SendMessage("DrowningOff", SendMessageOptions.DontRequireReceiver);
    }
  }
  
  public virtual IEnumerator Interact ()
  {
    state = !state;
    if (state) while (!(curHeight >= fullHeight) && state) {
      MoveWater(fillSpeed);
      yield return null;
    }
    else while (!(curHeight <= startHeight) && !state) {
        MoveWater(-emptySpeed);
        yield return null;
      }
  }
  
  public virtual void MoveWater (float speed)
  {
    float num = ((Component) this).transform.position.y + speed * Time.deltaTime;
    Vector3 position = ((Component) this).transform.position;
    Vector3 localPosition;
    position.y = num;
    ((Component) this).transform.position = position;
    float num2 = Mathf.Clamp(((Component) this).transform.localPosition.y, startHeight + 0.01f, fullHeight - 0.01f);
    localPosition = ((Component) this).transform.localPosition;
    localPosition.y = num2;
    ((Component) this).transform.localPosition = localPosition;
    curHeight = ((Component) this).transform.localPosition.y;
    if (useZ) curHeight = ((Component) this).transform.localPosition.z;
  }
  
  public virtual void AddBaby (string input)
  {
    babys.Add(GameObject.Find(input));
    babyHeight.Add(GameObject.Find(input).transform.position.y);
  }
  
  public virtual void RemoveBaby (string input)
  {
    for (int i = 0; i < babys.Count; i++) {
      if (((UnityEngine.Object) babys[i]).name == input) {
        babys[i].SendMessage("DrowningOff", SendMessageOptions.DontRequireReceiver);
        babys.RemoveAt(i);
        babyHeight.RemoveAt(i--);
      }
    }
  }
  
  public virtual void Main ()
  {
  }
}
