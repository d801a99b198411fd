/*
 * Handles split-screen option controls: each handler saves its value to PlayerPrefs and, where
 * live objects exist, applies it at once. The two display buttons move a monitor index within the
 * connected displays and label it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Boo.Lang.Runtime;

[Serializable]
public class SplitOptionsController : MonoBehaviour
{
	public int curDisplay = 0;
	
	public Text dispText;
	
	public GameObject p1;
	
	public GameObject p2;
	
	public virtual void Start() {
		curDisplay = PlayerPrefs.GetInt("MultiDisplayMonitor", 0);
		dispText.text = curDisplay.ToString();
	}
	
	public virtual void ToggleWideSplit(bool isOn) {
		PlayerPrefs.SetInt("UseWideSplitScreen", isOn ? 1 : 0);
		// Unity's object truth test is false for unassigned or destroyed objects, so the live
		// refresh is skipped unless both players exist; each player receives its own screen index.
		if (p1 && p2) {
			p1.SendMessage("UseSplitScreen", 0);
			p2.SendMessage("UseSplitScreen", 1);
		}
	}
	
	public virtual void ControlBarSize(float val) {
		PlayerPrefs.SetFloat("SplitScreenBarSize", val);
		if (p1 && p2) {
			p1.SendMessage("UseSplitScreen", 0);
			p2.SendMessage("UseSplitScreen", 1);
		}
	}
	
	public virtual void ToggleP1UseKeyboard(bool isOn) {
		PlayerPrefs.SetInt("P1UseKeyboard", isOn ? 1 : 0);
		// Offline, P1 takes the keyboard and P2's joystick number is set to 2, or to 1 when the
		// toggle is off. Online, the keyboard-only flag is cleared whatever isOn is, though the
		// pref is still saved. Both input objects must exist by name.
		if (PhotonNetwork.offlineMode == true) {
			GameObject.Find("Player1Input").GetComponent<ActionInput>().useKeyboardOnly = isOn;
			GameObject.Find("Player2Input").GetComponent<ActionInput>().joystickNum = isOn ? "2" : "1";
		}
		else {
			GameObject.Find("Player1Input").GetComponent<ActionInput>().useKeyboardOnly = false;
		}
	}
	
	public virtual void RaiseMultiDisplay() {
		if ((curDisplay + 1) < Display.displays.Length) {
			curDisplay++;
			PlayerPrefs.SetInt("MultiDisplayMonitor", curDisplay);
			dispText.text = curDisplay.ToString();
			if (curDisplay == PlayerPrefs.GetInt("UnitySelectMonitor")) {
				dispText.text = RuntimeServices.op_Addition(dispText.text, " (Split Screen)");
			}
			else {
				dispText.text = RuntimeServices.op_Addition(dispText.text, " (Multi-Screen)");
			}
		}
	}
	
	public virtual void LowerMultiDisplay() {
		if (curDisplay > 0) {
			curDisplay--;
			PlayerPrefs.SetInt("MultiDisplayMonitor", curDisplay);
			dispText.text = curDisplay.ToString();
			if (curDisplay == PlayerPrefs.GetInt("UnitySelectMonitor")) {
				dispText.text = RuntimeServices.op_Addition(dispText.text, " (Split Screen)");
			}
			else {
				dispText.text = RuntimeServices.op_Addition(dispText.text, " (Multi-Screen)");
			}
		}
	}
	
	public virtual void Main() {
	}
}
