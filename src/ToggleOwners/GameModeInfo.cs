/*
 * Holds a Text component looked up in Start and lets callers replace or clear its text. SetText
 * and Clear therefore rely on Start having run first.
 */
using System;

[global::System.Serializable]
public class GameModeInfo : global::UnityEngine.MonoBehaviour {
    private global::UnityEngine.UI.Text txt;
    
    public GameModeInfo() {
    }
    
    public virtual void Start() {
        this.txt = this.GetComponent<global::UnityEngine.UI.Text>();
    }

    public virtual void Clear() {
        this.txt.text = string.Empty;
    }

    public virtual void SetText(string input) {
        this.txt.text = input;
    }

    public virtual void Main() {
    }
}
