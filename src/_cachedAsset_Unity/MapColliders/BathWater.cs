/*
 * Raises and lowers a water object between its starting local height and fullHeight, and each
 * Interact call reverses the direction. Each frame, babies are checked while the water is at or
 * above drownHeight. Babies are added and removed by name, and babys and babyHeight are kept as
 * parallel lists. A baby with a floaty is held at the height recorded when it was added instead of
 * gaining drownness. A toilet starts filling from Start.
 */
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
    startHeight = transform.localPosition.y;
    curHeight = startHeight;
    // Calling Interact here flips state to true, so a toilet begins filling.
    if (toilet) StartCoroutine(Interact ());
  }
  
  public virtual void Update ()
  {
    for (int i = 0; i < babys.Count; i++) {
      // Water below drownHeight, or an object without BabyStats, gets DrowningOff instead.
      if (!(curHeight < drownHeight) && babys[i].GetComponent<BabyStats>()) {
        BabyStats babyStats = babys[i].GetComponent<BabyStats>();
        babyStats.SendMessage(babyStats.hasFloaty ? "DrowningOff" : "DrowningOn");
        // Drownness grows by 25 per second, e.g. two seconds in the water adds 50.
        if (!babyStats.hasFloaty) babyStats.drownness += 25f * Time.deltaTime; else {
          Vector3 position = babyStats.gameObject.transform.position;
          position.y = babyHeight[i];
          babyStats.gameObject.transform.position = position;
        }
      }
      else babys[i].SendMessage("DrowningOff", SendMessageOptions.DontRequireReceiver);
    }
  }
  
  public virtual IEnumerator Interact ()
  {
    // Each call flips state. A loop already running in the other direction checks state and stops
    // on its next frame.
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
    Vector3 position = transform.position;
    Vector3 localPosition;
    position.y = transform.position.y + speed * Time.deltaTime;
    transform.position = position;
    localPosition = transform.localPosition;
    // After the world-space move, local y is clamped to 0.01 inside startHeight and fullHeight, so
    // these limits are in local units.
    localPosition.y = Mathf.Clamp(transform.localPosition.y, startHeight + 0.01f, fullHeight - 0.01f);
    transform.localPosition = localPosition;
    curHeight = transform.localPosition.y;
    // With useZ, progress is measured on local z, while the movement stays on y.
    if (useZ) curHeight = transform.localPosition.z;
  }
  
  public virtual void AddBaby (string input)
  {
    babys.Add(GameObject.Find(input));
    babyHeight.Add(GameObject.Find(input).transform.position.y);
  }
  
  public virtual void RemoveBaby (string input)
  {
    for (int i = 0; i < babys.Count; i++) {
      if (babys[i].name == input) {
        babys[i].SendMessage("DrowningOff", SendMessageOptions.DontRequireReceiver);
        babys.RemoveAt(i);
        // Decrementing i rechecks the index that the next entry shifted into, so every entry with
        // that name is removed.
        babyHeight.RemoveAt(i--);
      }
    }
  }
  
  public virtual void Main ()
  {
  }
}
