/*
 * Spins the object about its local up axis at rotSpeed degrees per second, 15 by default. The
 * rotation is scaled by frame time so the speed holds at any frame rate.
 */
using System;

[global::System.Serializable]
public class RotModel : global::UnityEngine.MonoBehaviour {
    public float rotSpeed;
    
    public RotModel() {
        this.rotSpeed = 15f;
    }
    
    public virtual void Update() {
        this.transform.Rotate((global::UnityEngine.Vector3.up * this.rotSpeed) * global::UnityEngine.Time.deltaTime);
    }

    public virtual void Main() {
    }
}
