/*
 * Fades this object's UI Image alpha in or out after fadeDelay seconds, then can quit the app or
 * load scene 1 if the flags are set. Each Fade call flips fadingOut, so successive calls alternate
 * direction.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ImgFade : MonoBehaviour
{
    public float fadeTime;
    public bool fadeOnStart;
    public float fadeDelay;
    public bool quitOnFade = false;
    public bool loadOnFade = false;

    public bool fadingOut = false;

    private Image imgComp;

    void Start()
    {
        imgComp = GetComponent<Image>();
        if (fadeOnStart)
            StartCoroutine(Fade());

        imgComp.enabled = true;       
    }

    public IEnumerator Fade()
    {
        float timer = 0;

        //New: https://learn.unity.com/tutorial/coroutines-and-using-yield
        yield return new WaitForSeconds(fadeDelay);

        // Flipping here lets a later Fade call end an earlier call's loop, because each loop keeps
        // running only while fadingOut still matches its own direction.
        fadingOut = !fadingOut;
        if (fadingOut)
        {
            while (!(timer >= 1) && fadingOut)
            {
                imgComp.color = new Color(imgComp.color.r, imgComp.color.g, imgComp.color.b, timer);
                // Timer is the alpha on a 0 to 1 scale; with fadeTime 2 at 60 fps it gains about
                // 0.008 per frame, so it reaches 1 after about 120 frames.
                timer += Time.deltaTime / fadeTime;
                yield return 0;
            }
            // Reached even when a reversed fade ended the loop early, so the quit and load flags
            // act then too.
            if (quitOnFade)
            {
                print("Quitting...");
                Application.Quit();
            }

            if (loadOnFade)
            {
                print("Loading...");
                Application.LoadLevel(1);
            }
        }
        else
        {
            timer = 1;
            while (!(timer < 0) && fadingOut == false)
            {
                imgComp.color = new Color(imgComp.color.r, imgComp.color.g, imgComp.color.b, timer);
                timer -= Time.deltaTime / fadeTime;
                yield return 0;
            }
            if (quitOnFade)
            {
                print("Quitting...");
                Application.Quit();
            }

            if (loadOnFade)
            {
                print("Loading...");
                Application.LoadLevel(1);
            }
        }
    }

    public void QuitOnFade()
    {
        quitOnFade = true;
    }

    public void LoadOnFade()
    {
        loadOnFade = true;
    }
}
