/*
 * Applies saved anti-aliasing, vsync and master volume at startup, using 0, 1 and 0.75 when a key
 * was never saved.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SetOptions : MonoBehaviour
{
	public virtual void Start() {
		QualitySettings.antiAliasing = PlayerPrefs.GetInt("AntiAliasing", 0);
		QualitySettings.vSyncCount = PlayerPrefs.GetInt("UseVSync", 1);
		AudioListener.volume = PlayerPrefs.GetFloat("MasterVolume", 0.75f);
	}
	
	public virtual void Update() {
	}
	
	public virtual void Main() {
	}
}
