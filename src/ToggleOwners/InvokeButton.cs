/*
 * Fires the onClick listeners of the Button on the same object 0.2 seconds after ClickButton is
 * called. It does this through a delayed coroutine that looks up the Button when the wait ends.
 */
using System;
using System.Collections;

[global::System.Serializable]
public class InvokeButton : global::UnityEngine.MonoBehaviour {
    public InvokeButton() {
    }
    
    public virtual void ClickButton() {
        this.StartCoroutine(this.Wait());
    }

    public virtual global::System.Collections.IEnumerator Wait() {
        yield return new global::UnityEngine.WaitForSeconds(0.2F);
        this.GetComponent<global::UnityEngine.UI.Button>().onClick.Invoke();
    }

    public virtual void Main() {
    }
}
