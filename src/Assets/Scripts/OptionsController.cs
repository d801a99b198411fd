/*
 * Backs a settings menu. Each UI callback saves its choice to PlayerPrefs under a fixed key. Some
 * settings are also applied at once through QualitySettings, AudioListener or the chat UI, or by
 * sending RefreshFX to the cameras. Reset, run from Start, loads saved and current values into the
 * labels and fields. Resolution changes take two steps: LowerResText and RaiseResText only move
 * curRes through allRes and relabel, and ToggleFullScreen only stores the flag. SetRes, run as a
 * coroutine, applies both.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[Serializable]
public class OptionsController : MonoBehaviour
{
	public Text dispText;

	public int curDisplay;

	public Text resText;

	public Image chatBox;

	public InputField chatField;

	public RpcChat chatScript;

	public AudioSource musicSource;

	/// <summary>
	/// Snapshot of Screen.resolutions that curRes indexes into; it is read again in Reset and
	/// SetRes.
	/// </summary>
	private Resolution[] allRes;

	private int curRes;

	/// <summary>
	/// Set by ToggleFullScreen and read only when a resolution is applied, so toggling alone
	/// changes nothing on screen.
	/// </summary>
	private bool useFullScreen;

	public Text aaText;

	public virtual void Start()
	{
		Reset();
	}

	public virtual void Reset()
	{
		if (musicSource)
		{
			musicSource.volume = PlayerPrefs.GetFloat("MusicVolume", 0.7f);
		}
		useFullScreen = Screen.fullScreen;
		allRes = Screen.resolutions;
		QualitySettings.vSyncCount = PlayerPrefs.GetInt("UseVSync", 0);
		if (dispText)
		{
			// A saved monitor index past the current display count is reset to 0 before it is
			// shown; for example, 2 with only displays 0 and 1.
			if (PlayerPrefs.GetInt("UnitySelectMonitor", 0) >= Display.displays.Length)
			{
				PlayerPrefs.SetInt("UnitySelectMonitor", 0);
			}
			dispText.text = PlayerPrefs.GetInt("UnitySelectMonitor", 0).ToString();
			curDisplay = PlayerPrefs.GetInt("UnitySelectMonitor", 0);
		}
		if (resText)
		{
			resText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(Screen.width, " x "), Screen.height);
		}
		// Selects the index matching the current screen size; if several entries match, the last
		// one wins. With no match, the last listed resolution is applied and selected.
		var found = false;
		for (var i = 0; i < allRes.Length; i++)
		{
			if (allRes[i].width == Screen.width && allRes[i].height == Screen.height)
			{
				curRes = i;
				found = true;
			}
		}
		if (!found)
		{
			Screen.SetResolution(allRes[allRes.Length - 1].width, allRes[allRes.Length - 1].height, useFullScreen);
			curRes = allRes.Length - 1;
		}
		if (aaText)
		{
			aaText.text = RuntimeServices.op_Addition(QualitySettings.antiAliasing, "x");
			// The label shows the saved AntiAliasing value, defaulting to 0x.
			aaText.text = RuntimeServices.op_Addition(PlayerPrefs.GetInt("AntiAliasing", 0).ToString(), "x");
		}
	}

	public virtual void ToggleVSync(bool isOn)
	{
		if (isOn)
		{
			QualitySettings.vSyncCount = 1;
		}
		else
		{
			QualitySettings.vSyncCount = 0;
		}
		PlayerPrefs.SetInt("UseVSync", QualitySettings.vSyncCount);
	}

	public virtual void ToggleTextures(bool isOn)
	{
		if (isOn)
		{
			// A limit of 3 skips three mipmap levels, so textures render at one eighth of their
			// width and height; 0 uses full size.
			QualitySettings.masterTextureLimit = 3;
		}
		else
		{
			QualitySettings.masterTextureLimit = 0;
		}
		PlayerPrefs.SetInt("UseLowQualityTextures", QualitySettings.masterTextureLimit);
	}

	public virtual void ToggleMouseY(bool isOn)
	{
		PlayerPrefs.SetInt("InvertMouseY", !isOn ? 0 : 1);
	}

	public virtual void ToggleSteamName(bool isOn)
	{
		PlayerPrefs.SetInt("UseSteamName", !isOn ? 0 : 1);
		if (isOn)
		{
			// Turning this on asks the object named SteamManager to run SetName; turning it off
			// only saves 0.
			GameObject.Find("SteamManager").SendMessage("SetName");
		}
	}

	public virtual void ToggleDeferred(bool isOn)
	{
		PlayerPrefs.SetInt("UseDeferredRendering", !isOn ? 0 : 1);
		// Offline, BabyCam and DadCam are refreshed as well. Then the main camera, or MenuCamera
		// when no camera is tagged main, re-reads the effect settings.
		if (PhotonNetwork.offlineMode)
		{
			GameObject.Find("BabyCam").SendMessage("RefreshFX");
			GameObject.Find("DadCam").SendMessage("RefreshFX");
		}
		if (Camera.main)
		{
			Camera.main.SendMessage("RefreshFX");
		}
		else
		{
			GameObject.Find("MenuCamera").SendMessage("RefreshFX");
		}
	}

	public virtual void ToggleBabyScreams(bool isOn)
	{
		PlayerPrefs.SetInt("MuteBabyScreams", !isOn ? 0 : 1);
	}

	public virtual void ToggleViewDistance(bool isOn)
	{
		PlayerPrefs.SetInt("LimitViewDistance", !isOn ? 0 : 1);
		if (Camera.main)
		{
			Camera.main.SendMessage("RefreshFX");
		}
		else
		{
			GameObject.Find("MenuCamera").SendMessage("RefreshFX");
		}
	}

	public virtual void ToggleSunShafts(bool isOn)
	{
		PlayerPrefs.SetInt("UseSunShafts", !isOn ? 0 : 1);
		if (PhotonNetwork.offlineMode)
		{
			GameObject.Find("BabyCam").SendMessage("RefreshFX");
			GameObject.Find("DadCam").SendMessage("RefreshFX");
		}
		if (Camera.main)
		{
			Camera.main.SendMessage("RefreshFX");
		}
		else
		{
			GameObject.Find("MenuCamera").SendMessage("RefreshFX");
		}
	}

	public virtual void ToggleDepthOfField(bool isOn)
	{
		PlayerPrefs.SetInt("UseDepthOfField", !isOn ? 0 : 1);
		if (PhotonNetwork.offlineMode)
		{
			GameObject.Find("BabyCam").SendMessage("RefreshFX");
			GameObject.Find("DadCam").SendMessage("RefreshFX");
		}
		if (Camera.main)
		{
			Camera.main.SendMessage("RefreshFX");
		}
		else
		{
			GameObject.Find("MenuCamera").SendMessage("RefreshFX");
		}
	}

	public virtual void ToggleFXAA(bool isOn)
	{
		PlayerPrefs.SetInt("UseFXAA", !isOn ? 0 : 1);
		if (PhotonNetwork.offlineMode)
		{
			GameObject.Find("BabyCam").SendMessage("RefreshFX");
			GameObject.Find("DadCam").SendMessage("RefreshFX");
		}
		if (Camera.main)
		{
			Camera.main.SendMessage("RefreshFX");
		}
		else
		{
			GameObject.Find("MenuCamera").SendMessage("RefreshFX");
		}
	}

	public virtual void ToggleLowQualityShaders(bool isOn)
	{
		PlayerPrefs.SetInt("UseLowQualityShaders", !isOn ? 0 : 1);
	}

	public virtual void ToggleAmbientOcclusion(bool isOn)
	{
		PlayerPrefs.SetInt("UseAmbientOcclusion", !isOn ? 0 : 1);
		if (PhotonNetwork.offlineMode)
		{
			GameObject.Find("BabyCam").SendMessage("RefreshFX");
			GameObject.Find("DadCam").SendMessage("RefreshFX");
		}
		if (Camera.main)
		{
			Camera.main.SendMessage("RefreshFX");
		}
		else
		{
			GameObject.Find("MenuCamera").SendMessage("RefreshFX");
		}
	}

	public virtual void ToggleHideChat(bool isOn)
	{
		PlayerPrefs.SetInt("HideChat", !isOn ? 0 : 1);
		// Hiding makes the box fully transparent and disables the chat component and input field;
		// showing restores alpha 1 and re-enables both.
		var color = chatBox.color;
		color.a = !isOn ? 1f : 0f;
		chatBox.color = color;
		chatScript.enabled = !isOn;
		chatField.interactable = !isOn;
	}

	public virtual IEnumerator SetRes()
	{
		// Switches to the first listed resolution and lets two frames end. It then applies the
		// selected entry with the stored full-screen flag.
		Screen.SetResolution(allRes[0].width, allRes[0].height, useFullScreen);
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		Screen.SetResolution(allRes[curRes].width, allRes[curRes].height, useFullScreen);
		yield return new WaitForEndOfFrame();
		// The list is read again after the change. If it shrank past curRes, the label and curRes
		// move to the last entry; for example, curRes 9 with 8 entries becomes index 7.
		allRes = Screen.resolutions;
		if (curRes < allRes.Length)
		{
			resText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(allRes[curRes].width, " x "), allRes[curRes].height);
		}
		else
		{
			resText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(allRes[allRes.Length - 1].width, " x "), allRes[allRes.Length - 1].height);
			curRes = allRes.Length - 1;
		}
	}

	public virtual void LowerAA()
	{
		// Steps 8 to 4 to 2 to 0. At 0 or any other value the setting stays put, but the label and
		// saved value are still written.
		if (QualitySettings.antiAliasing == 2)
		{
			QualitySettings.antiAliasing = 0;
		}
		else if (QualitySettings.antiAliasing == 4)
		{
			QualitySettings.antiAliasing = 2;
		}
		else if (QualitySettings.antiAliasing == 8)
		{
			QualitySettings.antiAliasing = 4;
		}
		aaText.text = RuntimeServices.op_Addition(QualitySettings.antiAliasing.ToString(), "x");
		PlayerPrefs.SetInt("AntiAliasing", QualitySettings.antiAliasing);
	}

	public virtual void RaiseAA()
	{
		// Steps 0 to 2 to 4 to 8. At 8 or any other value the setting is left unchanged.
		if (QualitySettings.antiAliasing == 0)
		{
			QualitySettings.antiAliasing = 2;
		}
		else if (QualitySettings.antiAliasing == 2)
		{
			QualitySettings.antiAliasing = 4;
		}
		else if (QualitySettings.antiAliasing == 4)
		{
			QualitySettings.antiAliasing = 8;
		}
		aaText.text = RuntimeServices.op_Addition(QualitySettings.antiAliasing.ToString(), "x");
		PlayerPrefs.SetInt("AntiAliasing", QualitySettings.antiAliasing);
	}

	public virtual void LowerResText()
	{
		// Only moves the selection and label; nothing changes on screen until SetRes runs.
		if (curRes > 0)
		{
			curRes--;
			resText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(allRes[curRes].width, " x "), allRes[curRes].height);
		}
	}

	public virtual void ToggleFullScreen(bool isOn)
	{
		useFullScreen = isOn;
	}

	public virtual void ControlVolume(float val)
	{
		// Applied globally at once and saved; Reset does not read this key back.
		AudioListener.volume = val;
		PlayerPrefs.SetFloat("MasterVolume", val);
	}

	public virtual void ControlMusicVolume(float val)
	{
		musicSource.volume = val;
		PlayerPrefs.SetFloat("MusicVolume", val);
	}

	public virtual void MouseSensitivity(float val)
	{
		// Only stored here; nothing in this class applies it.
		PlayerPrefs.SetFloat("MouseSensitivity", val);
	}

	public virtual void RaiseResText()
	{
		// Stops at the last index of allRes.
		if (curRes < allRes.Length - 1)
		{
			curRes++;
			resText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(allRes[curRes].width, " x "), allRes[curRes].height);
		}
	}

	public virtual void ChangeDisplayUp()
	{
		// With two displays, curDisplay can reach 1 but not 2; each step is saved to the monitor
		// key.
		if (curDisplay + 1 < Display.displays.Length)
		{
			curDisplay++;
			PlayerPrefs.SetInt("UnitySelectMonitor", curDisplay);
			dispText.text = curDisplay.ToString();
		}
	}

	public virtual void ChangeDisplayDown()
	{
		if (curDisplay > 0)
		{
			curDisplay--;
			PlayerPrefs.SetInt("UnitySelectMonitor", curDisplay);
			dispText.text = curDisplay.ToString();
		}
	}

	public virtual void Main()
	{
	}
}
