/*
 * Finishes the baby challenge numbered challengeId when an object carrying BabyStats enters this
 * trigger. This happens only while an active BabyChallengeManager object can be found by name.
 */
using System;

[global::System.Serializable]
public class SendToBabyChallenge : global::UnityEngine.MonoBehaviour {
    public int challengeId;
    
    public SendToBabyChallenge() {
    }

    public virtual void Start() {
    }

    public virtual void Update() {
    }

    public virtual void OnTriggerEnter(global::UnityEngine.Collider other) {
        // The Find check skips the call when the manager is inactive or absent.
        if ((other.gameObject.GetComponent<BabyStats>() 
                    && global::UnityEngine.GameObject.Find("BabyChallengeManager"))) {
            global::UnityEngine.GameObject.Find("BabyChallengeManager").GetComponent<BabyChallengeManager>().FinishChallenge(this.challengeId);
        }
    }

    public virtual void Main() {
    }
}
