/*
 * Carries two challenge numbers across a scene load so a challenge can restart after the level
 * reloads. The object survives the load. Once SetValues has stored the numbers, the load handler
 * disconnects from Photon, enables the right challenge manager and starts the chore with the
 * stored numbers. The object then destroys itself.
 */
using System;
using System.Collections;

[global::System.Serializable]
public class ChallengeRetry : global::UnityEngine.MonoBehaviour {
    public int v1;
    
    public int v2;
    
    public bool valsSet;
    
    public bool baby;
    
    public ChallengeRetry() {
    }
    
    public virtual void Awake() {
        global::UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Unity runs this as a coroutine after each scene load. It polls every 0.1 seconds until
    /// SetValues has run.
    /// </summary>
    public virtual global::System.Collections.IEnumerator OnLevelWasLoaded() {
        while ((this.valsSet == false)) {
            yield return new global::UnityEngine.WaitForSeconds(0.1f);
        }
        PhotonNetwork.Disconnect();
        // baby selects the BabyChallengeManager path. Otherwise the manager is enabled through
        // child 6 of ManagerObjects and only then found by name, because Find only returns active
        // objects.
        if (this.baby) {
            global::UnityEngine.GameObject.Find("ManagerObjects").transform.Find("BabyChallengeManager").gameObject.SetActive(true);
            global::UnityEngine.GameObject.Find("BabyChallengeManager").GetComponent<BabyChallengeManager>().SetChallengeMode(true);
            global::UnityEngine.GameObject.Find("BabyChallengeManager").GetComponent<BabyChallengeManager>().BeginChore(this.v1, this.v2);
            global::UnityEngine.Object.Destroy(this.gameObject);
            yield break;
        }
        global::UnityEngine.GameObject.Find("ManagerObjects").transform.GetChild(6).gameObject.SetActive(true);
        global::UnityEngine.GameObject.Find("ChallengeManager").GetComponent<ChallengeManager>().SetChallengeMode(true);
        global::UnityEngine.GameObject.Find("ChallengeManager").GetComponent<ChallengeManager>().BeginChore(this.v1, this.v2);
        global::UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void SetValues(int currentChallenge, int selectedChallenge) {
        this.v1 = currentChallenge;
        this.v2 = selectedChallenge;
        this.valsSet = true;
    }

    public virtual void Main() {
    }
}
