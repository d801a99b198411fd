/*
 * Drives a microwave keypad display. AddNumber collects digits in place of the clock, Cook counts
 * the entered value down while fading the hum in, and Cancel reports the elapsed time to the
 * contents and fades the hum out. Cook ends by starting Cancel, and Cancel clears started, which
 * also stops a running Cook loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MicrowavePanel : MonoBehaviour
{
    public Text txt;
    public DigitalClock clockScript;
    public bool started;
    public string actual;
    public bool cooking;
    public InsideMicrowave whatsCookin;
    public float cookedTime;
    AudioSource aud;

    // Start is called before the first frame update
    public void Start()
    {
        txt = GetComponent<Text>();
        aud = GetComponent<AudioSource>();
    }
    public IEnumerator Cook()
    {
        if (started&&!cooking)
        {
            cooking = true;//keeps from canceling itself
            cookedTime = 0;
            aud.Play();
            while (aud.volume<1&&started)
            {
                aud.volume += Time.deltaTime*5;
                aud.pitch += Time.deltaTime * 5;
                yield return null;
            }
            aud.volume = 1;
            aud.pitch = 1;
            int timer = int.Parse(actual);
            float timer2 = 0;
            while (timer>0&&started)
            {
                timer2 += Time.deltaTime;
                cookedTime += Time.deltaTime;
                // At most one count is taken off per frame, and only once about 1/60 second has
                // built up; cookedTime tracks real seconds.
                if (timer2>=0.016667f)
                {
                    timer--;
                    timer2 = 0;
                }
                // Format2 subtracts 40 from a positive multiple of 100, so 300 becomes 260 and the
                // next tick gives 259.
                timer = int.Parse(Format2(timer.ToString()));
                txt.text = Format(timer.ToString());
                yield return null;
            }
            StartCoroutine(Cancel());
        }
    }
    public void AddNumber(string input)
    {
        if (!started)
        {
            clockScript.enabled = false;
            txt.text = string.Empty;
            started = true;
        }
        actual += input;
        txt.text = Format(actual);
    }
    public IEnumerator Cancel()
    {
        // cooking is cleared right after this, so when Cook's loop ends because of this call, the
        // second Cancel it starts does not send CookEnded again.
        if (cooking)
        {
            whatsCookin.SendMessage("CookEnded", cookedTime);
        }
        cooking = false;
        clockScript.enabled = true;
        actual = string.Empty;
        started = false;
        if (aud.isPlaying)
        {
            while (aud.volume > 0)
            {
                aud.volume -= Time.deltaTime * 1;
                aud.pitch -= Time.deltaTime * 1;
                yield return null;
            }
        }
    }
    public string Format(string input)
    {
        // Pads the value to four digits and puts a colon in the middle, so 125 shows as "01:25". A
        // five-digit value such as 12345 shows as "12:34".
        input = (int.Parse(input)).ToString("0000");
        input=input.Substring(0, 2) + ":" + input.Substring(2,2);
        return input.Substring(0, 5);
    }
    public string Format2(string input)
    {
        int temp = int.Parse(input);
        if (temp % 100 == 0 && temp > 0)
        {
            temp -= 40;
        }
        input = (temp).ToString("0000");
        return input.Substring(0, 4);
    }
}
