/*
 * Applies look input. xAxis yaws the character cumulatively, while yAxis shifts a stored pitch
 * that is clamped between MinimumX and MaximumX and then set outright on the camera.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
	[Serializable]
	public class MouseLook
	{
		public float XSensitivity = 2f;
		public float YSensitivity = 2f;
		public float MinimumX = -90f;
		public float MaximumX = 90f;
		public float xAxis;
		public float yAxis;

		private float m_Pitch;

		public void LookRotation(Transform character, Transform camera)
		{
			character.localRotation *= Quaternion.Euler(0f, xAxis * XSensitivity, 0f);
			m_Pitch = Mathf.Clamp(m_Pitch - yAxis * YSensitivity, MinimumX, MaximumX);
			camera.localRotation = Quaternion.Euler(m_Pitch, 0f, 0f);
		}
	}
}
