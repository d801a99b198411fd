/*
 * Makes scene fog follow this component's enabled state during this camera's render only.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
[AddComponentMenu("Rendering/Fog Layer")]
[RequireComponent(typeof(Camera))]
public class FogLayer : MonoBehaviour
{
	public bool revertFogState;

	public virtual void OnPreRender()
	{
		// Saved before the override so OnPostRender can restore the fog setting for other cameras.
		revertFogState = RenderSettings.fog;
		RenderSettings.fog = enabled;
	}

	public virtual void OnPostRender()
	{
		RenderSettings.fog = revertFogState;
	}

	public virtual void Main()
	{
	}
}
