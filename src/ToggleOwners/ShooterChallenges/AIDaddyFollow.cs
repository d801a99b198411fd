/*
 * Moves an object toward a target found by name, turning smoothly to face it. Every two seconds it
 * sends the target a UseInteract message carrying a label and this object's name. While the target
 * is parented under the BabyChallengeManager hierarchy, the object eases back toward where it
 * started instead. The target is looked up a quarter second after each enable, so there is no
 * target until then.
 */
using System;
using System.Collections;

[global::System.Serializable]
public class AIDaddyFollow : global::UnityEngine.MonoBehaviour {
    public float speed;
    
    public global::UnityEngine.Transform followee;
    
    public float timer;
    
    public global::UnityEngine.Vector3 startPos;
    
    public global::UnityEngine.Transform babyChallT;
    
    public AIDaddyFollow() {
        this.speed = 12f;
    }
    
    public virtual void Start() {
        this.startPos = this.transform.position;
        this.babyChallT = global::UnityEngine.GameObject.Find("BabyChallengeManager").transform;
    }

    public virtual void Update() {
        this.timer += global::UnityEngine.Time.deltaTime;
        // The timer resets after each message, so messages go out about every two seconds of game
        // time.
        if ((this.timer > 2)) {
            this.followee.gameObject.SendMessage("UseInteract", new string[] {
                    "Dad hands",
                    this.gameObject.name});
            this.timer = 0;
        }
        if (this.followee) {
            // Comparing the target's root with the manager's transform tells whether the target
            // currently sits anywhere under that manager.
            if ((this.followee.transform.root == this.babyChallT)) {
                // Rotation eases at twice the rate of position here, so the object turns to face
                // its start point faster than it travels there.
                this.transform.rotation = global::UnityEngine.Quaternion.Lerp(this.transform.rotation, global::UnityEngine.Quaternion.LookRotation((this.startPos - this.transform.position)), ((global::UnityEngine.Time.deltaTime * this.speed) * 2f));
                // Lerp by deltaTime times speed covers a fixed fraction of the remaining gap each
                // frame. At 60 fps and speed 12 that fraction is 0.2, so the approach slows as it
                // nears the point.
                this.transform.position = global::UnityEngine.Vector3.Lerp(this.transform.position, (this.startPos + (global::UnityEngine.Vector3.up * 2f)), (global::UnityEngine.Time.deltaTime * this.speed));
            }
            else {
                // The object moves and turns only while it is more than one unit from the target's
                // own position.
                if ((global::UnityEngine.Vector3.Distance(this.transform.position, this.followee.position) > 1f)) {
                    this.transform.rotation = global::UnityEngine.Quaternion.Lerp(this.transform.rotation, global::UnityEngine.Quaternion.LookRotation((this.followee.transform.position - this.transform.position)), (global::UnityEngine.Time.deltaTime * this.speed));
                    // The destination is two units above the target rather than the target itself.
                    this.transform.position = global::UnityEngine.Vector3.Lerp(this.transform.position, (this.followee.transform.position + (global::UnityEngine.Vector3.up * 2f)), (global::UnityEngine.Time.deltaTime * this.speed));
                }
            }
        }
    }

    public virtual void OnEnable() {
        this.StartCoroutine(this.SetFollowee());
    }

    public virtual global::System.Collections.IEnumerator SetFollowee() {
        yield return new global::UnityEngine.WaitForSeconds(0.25f);
        this.followee = global::UnityEngine.GameObject.Find("Baby01001").transform;
    }

    public virtual void Main() {
    }
}
