/*
 * Switches an InputField between plain and password display. Switch(true) runs Show and
 * Switch(false) runs Hide. Each coroutine sets the content type, turns txt off and turns it back
 * on one frame later.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ShowHidePass : MonoBehaviour
{
  private InputField iField;
  
  public GameObject txt;
  
  public virtual void Start ()
  {
    iField = GetComponent<InputField>();
  }
  
  public virtual void Switch (bool input)
  {
    if (input) StartCoroutine(Show ()); else StartCoroutine(Hide ());
  }
  
  public virtual IEnumerator Show ()
  {
    iField.contentType = InputField.ContentType.Standard;
    txt.SetActive(false);
    yield return null;
    txt.SetActive(true);
  }
  
  public virtual IEnumerator Hide ()
  {
    iField.contentType = InputField.ContentType.Password;
    txt.SetActive(false);
    yield return null;
    txt.SetActive(true);
  }
  
  public virtual void Main ()
  {
  }
}
