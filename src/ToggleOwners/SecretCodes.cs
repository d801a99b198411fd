/*
 * Unlocks cosmetic toggles from typed codes and keeps them unlocked across sessions through
 * PlayerPrefs flags. Pressing the backquote key five times reveals the code entry object, and
 * SubmitCode checks the entered text. Each result is reported through ActionText's fading message.
 */
using System;

[global::System.Serializable]
public class SecretCodes : global::UnityEngine.MonoBehaviour {
    public int btnCount;
    
    public global::UnityEngine.GameObject codeSubmitter;
    
    public ActionText codeInfo;
    
    public global::UnityEngine.GameObject goldenBabyToggle;
    
    public global::UnityEngine.GameObject chromeBabyToggle;
    
    public SecretCodes() {
    }
    
    public virtual void Start() {
        // Any nonzero stored flag shows the toggle again for an unlock made in an earlier session.
        if ((global::UnityEngine.PlayerPrefs.GetInt("GoldenBaby", 0) != 0)) {
            this.goldenBabyToggle.SetActive(true);
        }
        if ((global::UnityEngine.PlayerPrefs.GetInt("ChromeBaby", 0) != 0)) {
            this.chromeBabyToggle.SetActive(true);
        }
    }

    public virtual void Update() {
        if (global::UnityEngine.Input.GetKeyDown(global::UnityEngine.KeyCode.BackQuote)) {
            this.btnCount++;
            // btnCount keeps growing after five, so later presses only reactivate the submitter
            // that is already shown.
            if ((this.btnCount >= 5)) {
                this.codeSubmitter.SetActive(true);
            }
        }
    }

    public virtual void SubmitCode(string code) {
        // The entry is upper-cased before comparing, so a code typed in any mix of cases still
        // matches.
        if ((code.ToUpper() == "PRAISETHEGOLDENCHILD")) {
            global::UnityEngine.PlayerPrefs.SetInt("GoldenBaby", 1);
            this.goldenBabyToggle.SetActive(true);
            // ActionDone belongs to codeInfo but is started on this component, so it runs only
            // while this object stays active.
            this.StartCoroutine(this.codeInfo.ActionDone("Unlocked Golden Baby"));
        }
        else {
            if ((code.ToUpper() == "WITNESSME")) {
                global::UnityEngine.PlayerPrefs.SetInt("ChromeBaby", 1);
                this.chromeBabyToggle.SetActive(true);
                this.StartCoroutine(this.codeInfo.ActionDone("Unlocked Chrome Baby"));
            }
            else {
                this.StartCoroutine(this.codeInfo.ActionDone("Invalid Code"));
            }
        }
    }

    public virtual void Main() {
    }
}
