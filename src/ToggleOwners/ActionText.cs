/*
 * Shows a message on a Text component at the configured starting alpha, holds it for 1.5 seconds,
 * then fades it out. PlaySound separately plays one of the assigned clips. Callers start
 * ActionDone as a coroutine, and the shared shown counter lets a newer message stop an older one's
 * fade.
 */
using System;
using System.Collections;

[global::System.Serializable]
public class ActionText : global::UnityEngine.MonoBehaviour {
    public float startAlpha;
    
    public global::UnityEngine.AudioClip[] clips;
    
    private global::UnityEngine.UI.Text txt;
    
    private global::UnityEngine.AudioSource aud;
    
    private int shown;
    
    public ActionText() {
        this.startAlpha = 1F;
    }
    
    public virtual void Awake() {
        this.txt = this.GetComponent<global::UnityEngine.UI.Text>();
        this.aud = this.GetComponent<global::UnityEngine.AudioSource>();
    }

    public virtual global::System.Collections.IEnumerator ActionDone(string input) {
        // Each call takes a new generation number. The fade loop exits once a later call has
        // bumped shown, so only the newest message keeps fading.
        int mine = ++this.shown;
        this.txt.text = input;
        {
            global::UnityEngine.Color startColor = this.txt.color;
            startColor.a = this.startAlpha;
            this.txt.color = startColor;
        }
        yield return new global::UnityEngine.WaitForSeconds(1.5F);
        while (((this.txt.color.a > 0) && (mine == this.shown))) {
            // Alpha drops by half the frame time, so a fade from 1 takes about two seconds.
            float fadedAlpha = (this.txt.color.a - (global::UnityEngine.Time.deltaTime / 2));
            global::UnityEngine.Color fadeColor = this.txt.color;
            fadeColor.a = fadedAlpha;
            this.txt.color = fadeColor;
            yield return null;
        }
    }

    public virtual void PlaySound(int input) {
        // input indexes clips directly and must be within the array's bounds.
        this.aud.clip = this.clips[input];
        this.aud.Play();
    }

    public virtual void Main() {
    }
}
