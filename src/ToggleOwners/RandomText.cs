/*
 * Sets the object's Text on Start to one entry picked at random from messages. The integer form of
 * Range excludes its upper bound, so the index never passes the last element. messages must not be
 * empty.
 */
using System;

[global::System.Serializable]
public class RandomText : global::UnityEngine.MonoBehaviour {
    public string[] messages;
    
    public RandomText() {
    }
    
    public virtual void Start() {
        this.GetComponent<global::UnityEngine.UI.Text>().text = this.messages[global::UnityEngine.Random.Range(0, this.messages.Length)];
    }

    public virtual void Main() {
    }
}
