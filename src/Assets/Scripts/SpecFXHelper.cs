/*
 * Applies saved graphics preferences to the camera: it enables or disables each assigned image
 * effect, picks deferred or forward rendering, and sets the view distance.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class SpecFXHelper : MonoBehaviour
{
	private bool useSS;
	
	private bool useDOF;
	
	private bool useAO;
	
	public Camera cam;
	
	public UnityStandardAssets.ImageEffects.SunShafts ssComp;
	
	public UnityStandardAssets.ImageEffects.DepthOfField dofComp;
	
	public SSAOPro aoComp;
	
	public UnityStandardAssets.ImageEffects.Antialiasing fxaaComp;
	
	public virtual void Start() {
		cam = GetComponent<Camera>();
		RefreshFX();
	}
	
	public virtual void RefreshFX() {
		cam = GetComponent<Camera>();
		ssComp.enabled = PlayerPrefs.GetInt("UseSunShafts", 0) == 1;
		dofComp.enabled = PlayerPrefs.GetInt("UseDepthOfField", 0) == 1;
		aoComp.enabled = PlayerPrefs.GetInt("UseAmbientOcclusion", 0) == 1;
		fxaaComp.enabled = PlayerPrefs.GetInt("UseFXAA", 0) == 1;
		cam.renderingPath = PlayerPrefs.GetInt("UseDeferredRendering", 0) == 1 ? RenderingPath.DeferredShading : RenderingPath.Forward;
		// Limited mode clips at 10 units, clears to a solid colour and turns on scene fog;
		// otherwise the far plane is 1000, with the skybox and no fog.
		if (PlayerPrefs.GetInt("LimitViewDistance", 0) == 1) {
			cam.farClipPlane = 10.0f;
			cam.clearFlags = CameraClearFlags.SolidColor;
			RenderSettings.fog = true;
		}
		else {
			cam.farClipPlane = 1000.0f;
			cam.clearFlags = CameraClearFlags.Skybox;
			RenderSettings.fog = false;
		}
	}
	
	public virtual void Main() {
	}
}
