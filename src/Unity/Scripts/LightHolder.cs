using UnityEngine;

public class LightHolder : MonoBehaviour
{
    public GameObject[] lights;
    public GameObject singleLight;
    public Light sunLight;
    public GameObject dLights;

    public MeshRenderer[] lightMesh;
    public DisableLights disLights;
    // Use this for initialization
    void Start()
    {
        // The saved settings are applied on start, with dynamic lights on and shadows off by
        // default. Both calls write their key back, so after Start both keys always exist.
        ToggleLights(PlayerPrefs.GetInt("UseDL", 1) == 1);
        ToggleShadows(PlayerPrefs.GetInt("UseShadows", 0) == 1);
        

        //In case it wasn't loading the refernce correctly earlier
        lightMesh = disLights.lightMesh;
    }

    public void ToggleLights(bool input)
    {
        for (int i = 0; i < lights.Length; i++)
        {
            if (lights[i] != null)
                lights[i].SetActive(input);
        }
        // singleLight is always the opposite of the lights array: exactly one of the two setups is
        // active.
        singleLight.SetActive(!input);

        if (!input)
            PlayerPrefs.SetInt("UseDL", 0);
        else
            PlayerPrefs.SetInt("UseDL", 1);
    }

    public void ToggleShadows(bool input)
    {
        if (input)
        {
            sunLight.shadows = LightShadows.Soft;
            PlayerPrefs.SetInt("UseShadows", 1);
        }
        else
        {
            sunLight.shadows = LightShadows.None;
            PlayerPrefs.SetInt("UseShadows", 0);
        }
    }

    //Used for the toggle
    public void ToggleValue()
    {
        // The stored value is flipped and then reapplied. ToggleLights writes that same value
        // back.
        if (PlayerPrefs.GetInt("UseDL", 1) == 1)
            PlayerPrefs.SetInt("UseDL", 0);
        else
            PlayerPrefs.SetInt("UseDL", 1);

        ToggleLights(PlayerPrefs.GetInt("UseDL", 1) == 1);
    }

    //Used for the toggle
    public void ToggleShadowValue()
    {
        // The default of 1 here differs from Start's default of 0. It matters only if this runs
        // before Start has written the key.
        if (PlayerPrefs.GetInt("UseShadows", 1) == 1)
            PlayerPrefs.SetInt("UseShadows", 0);
        else
            PlayerPrefs.SetInt("UseShadows", 1);

        ToggleShadows(PlayerPrefs.GetInt("UseShadows", 1) == 1);
    }

    //Turns off the sun and the lights
    public void JustLights()
    {
        // This disables the Light components but leaves the objects active, so a later
        // ToggleLights(true) does not relight them.
        sunLight.enabled = false;
        for (int i = 0; i < lights.Length; i++)
        {
            if(lights[i] != null)
                lights[i].GetComponent<Light>().enabled = false;
        }
    }

    //Turns off lights, does a few tweaks for atmosphere
    public void AllGoOut()
    {
        //Changing the lightmesh to give the player a hint that they could turn on the lights
        for (int i = 0; i < lightMesh.Length; i++)
        {
            Material[] mats = lightMesh[i].GetComponent<MeshRenderer>().materials;
            for (int j = 0; j < mats.Length; j++)
            {
                // Clamp keeps Substring from throwing on material names shorter than five
                // characters. Reading .materials gives this renderer its own copies, so other
                // meshes sharing the material are unaffected.
                if (mats[j].name.Substring(0, Mathf.Clamp(mats[j].name.Length, 0, 5)) == "Light")
                    mats[j].SetColor("_EmissionColor", Color.black);
            }
        }
        //Lighting Settings
        RenderSettings.ambientLight = Color.gray;
        // Ambient light becomes a flat gray at 0.2 intensity, so the room stays dimly visible with
        // every light off.
        RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Flat;
        RenderSettings.ambientIntensity = .2f;
        RenderSettings.reflectionIntensity = .1f;
        JustLights();
    }
}
