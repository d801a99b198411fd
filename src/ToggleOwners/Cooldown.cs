/*
 * Animates an Image's fill from empty to full over a given number of seconds, fading the image in
 * at the start and out once the fill completes. ShowCooldown starts FadeIn and FadeOut as separate
 * coroutines beside its own fill loop, and all three write the same Image each frame.
 */
using System;
using System.Collections;

[global::System.Serializable]
public class Cooldown : global::UnityEngine.MonoBehaviour {
    public global::UnityEngine.UI.Image img;
    
    public Cooldown() {
    }
    
    public virtual void Start() {
        this.img = this.GetComponent<global::UnityEngine.UI.Image>();
    }

    public virtual global::System.Collections.IEnumerator ShowCooldown(float input) {
        this.img.fillAmount = 0;
        this.StartCoroutine(this.FadeIn());
        while ((this.img.fillAmount < 1)) {
            // Adding deltaTime divided by input each frame fills the image over input seconds. For
            // example, input 4 adds a quarter per second and finishes after about four seconds.
            this.img.fillAmount = (this.img.fillAmount + (global::UnityEngine.Time.deltaTime / input));
            yield return null;
        }
        this.StartCoroutine(this.FadeOut());
    }

    public virtual global::System.Collections.IEnumerator FadeIn() {
        while ((this.img.color.a < 1f)) {
            // Alpha rises by twice the frame time, so going from zero to full takes about half a
            // second.
            float newAlpha = (this.img.color.a + (global::UnityEngine.Time.deltaTime * 2));
            global::UnityEngine.Color fadeColor = this.img.color;
            fadeColor.a = newAlpha;
            this.img.color = fadeColor;
            yield return null;
        }
    }

    public virtual global::System.Collections.IEnumerator FadeOut() {
        while ((this.img.color.a > 0)) {
            // Same rate as FadeIn in reverse, so a fully opaque image disappears in about half a
            // second after the fill ends.
            float newAlpha = (this.img.color.a - (global::UnityEngine.Time.deltaTime * 2));
            global::UnityEngine.Color fadeColor = this.img.color;
            fadeColor.a = newAlpha;
            this.img.color = fadeColor;
            yield return null;
        }
    }

    public virtual void Main() {
    }
}
