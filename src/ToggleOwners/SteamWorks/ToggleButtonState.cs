/*
 * Sets the isOn state of the Toggle on the same object from a passed flag. A change in value also
 * fires the Toggle's onValueChanged listeners.
 */
using System;

[global::System.Serializable]
public class ToggleButtonState : global::UnityEngine.MonoBehaviour {
    public ToggleButtonState() {
    }
    
    public virtual void Start() {
    }

    public virtual void UpdateButtonState(bool input) {
        this.GetComponent<global::UnityEngine.UI.Toggle>().isOn = input;
    }

    public virtual void Main() {
    }
}
