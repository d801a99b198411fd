/*
 * Sets the attached Toggle from the saved setting chosen by its flags, so an options menu opens
 * showing current values; some of the same keys are read by SpecFXHelper and written by
 * SplitOptionsController.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SetToggle : MonoBehaviour
{
	public bool showFS;
	
	public bool showVS;
	
	public bool showAO;
	
	public bool showDOF;
	
	public bool showSS;
	
	public bool showDL;
	
	public bool showFXAA;
	
	public bool showSD;
	
	public bool showIMY;
	
	public bool showChat;
	
	public bool showUseVertSplit;
	
	public bool showUseLowQualShaders;
	
	public bool showP1UseKeyboard;
	
	public bool showBabyScreams;
	
	public bool showViewDistance;
	
	public bool showUseLowQualTextures;
	
	public bool showUseDeferred;
	
	public bool showUseSteamName;
	
	public virtual void Start() {
		Reset();
	}
	
	public virtual void Reset() {
		// Every set flag overwrites isOn in turn, so if several are true the last matching check
		// decides.
		if (showFS) {
			// Full screen is read from the live screen state rather than from prefs.
			GetComponent<Toggle>().isOn = Screen.fullScreen;
		}
		if (showVS) {
			// Missing keys fall back to per-key defaults: vsync, wide split screen and the Steam
			// name option read as on, and the rest as off.
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("UseVSync", 1) == 1;
		}
		if (showAO) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("UseAmbientOcclusion", 0) == 1;
		}
		if (showDOF) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("UseDepthOfField", 0) == 1;
		}
		if (showSS) {
			// With no default given, GetInt returns 0 for a missing key, so this one also starts
			// off.
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("UseSunShafts") == 1;
		}
		if (showDL) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("UseDL", 0) == 1;
		}
		if (showFXAA) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("UseFXAA", 0) == 1;
		}
		if (showSD) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("UseShadows", 0) == 1;
		}
		if (showIMY) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("InvertMouseY", 0) == 1;
		}
		if (showChat) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("HideChat", 0) == 1;
		}
		if (showUseVertSplit) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("UseWideSplitScreen", 1) == 1;
		}
		if (showUseLowQualShaders) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("UseLowQualityShaders", 0) == 1;
		}
		if (showP1UseKeyboard) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("P1UseKeyboard", 0) == 1;
		}
		if (showBabyScreams) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("MuteBabyScreams", 0) == 1;
		}
		if (showViewDistance) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("LimitViewDistance", 0) == 1;
		}
		if (showUseLowQualTextures) {
			// The texture option counts as on only when the stored value is exactly 3, so a stored
			// 1 leaves the toggle off.
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("UseLowQualityTextures", 0) == 3;
		}
		if (showUseDeferred) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("UseDeferredRendering", 0) == 1;
		}
		if (showUseSteamName) {
			GetComponent<Toggle>().isOn = PlayerPrefs.GetInt("UseSteamName", 1) == 1;
		}
	}
	
	public virtual void Main() {
	}
}
