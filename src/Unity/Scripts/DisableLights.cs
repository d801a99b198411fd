/*
 * Deactivates groups of objects. LightsOff, BabyLightsOff and DadLightsOff each turn off every
 * object in their own array, leaving the other arrays as they are.
 */
using UnityEngine;

public class DisableLights : MonoBehaviour
{
    public GameObject[] lights;
    public GameObject[] babyLights;
    public GameObject[] dadLights;

    public MeshRenderer[] lightMesh;

    public void LightsOff()
    {
        for (int i = 0; i < lights.Length; i++)
            lights[i].SetActive(false);
    }

    public void BabyLightsOff()
    {
        for (int i = 0; i < babyLights.Length; i++)
            babyLights[i].SetActive(false);
    }

    public void DadLightsOff()
    {
        for (int i = 0; i < dadLights.Length; i++)
            dadLights[i].SetActive(false);
    }
}
