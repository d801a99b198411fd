/*
 * Fades a screen overlay in while blinded is set and out otherwise: it falls 2.5 per second above
 * zero and rises 20 per second below 6, a net 17.5.
 */
using UnityEngine;

public class LaserBlind : MonoBehaviour
{
    public bool blinded;

    public UnityStandardAssets.ImageEffects.ScreenOverlay overlay;

	public void Start ()
	{

	}

	public void Update ()
	{
		if( overlay.intensity > 0)
		{
			overlay.intensity = overlay.intensity - Time.deltaTime * 2.5f;

		}

		if( overlay.intensity < 6)
		{
			if( blinded == true)
			{
				overlay.intensity = overlay.intensity + Time.deltaTime * 20;
			}
		}

		// Cleared every frame, so whatever blinds the player must keep setting it.
		blinded = false;

	}
}
