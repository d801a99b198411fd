using System;

[global::System.Serializable]
public class page0 : global::UnityEngine.MonoBehaviour {
    public page0() {
    }
    
    public virtual void Start() {
    }

    public virtual void UpdateButtonState(bool input) {
        this.GetComponent<global::UnityEngine.UI.Toggle>().isOn = input;
    }

    public virtual void Main() {
    }
}
