/*
 * Seeds the attached Slider from the saved value picked by its flags, and master volume is also
 * pushed to the AudioListener.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SetSlider : MonoBehaviour
{
	public bool audSlide = true;
	
	public bool musicSlide;
	
	public bool sensSlide;
	
	public bool barSlide;
	
	public virtual void Start() {
		Reset();
	}
	
	/// <summary>
	/// Flags are checked in order and each one overwrites the slider, so when several are set the
	/// last one wins.
	/// </summary>
	public virtual void Reset() {
		if (audSlide) {
			AudioListener.volume = PlayerPrefs.GetFloat("MasterVolume", 0.75f);
			GetComponent<Slider>().value = PlayerPrefs.GetFloat("MasterVolume", 0.75f);
		}
		if (sensSlide) {
			GetComponent<Slider>().value = PlayerPrefs.GetFloat("MouseSensitivity", 1);
		}
		if (barSlide) {
			GetComponent<Slider>().value = PlayerPrefs.GetFloat("SplitScreenBarSize", 0.75f);
		}
		if (musicSlide) {
			GetComponent<Slider>().value = PlayerPrefs.GetFloat("MusicVolume", 0.7f);
		}
	}
	
	public virtual void Main() {
	}
}
