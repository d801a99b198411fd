/*
 * Stores low-quality graphics settings in PlayerPrefs and turns this Image green to show they were
 * applied; Start must run first so img is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class LowMode : MonoBehaviour
{
    private Image img;
    void Start()
    {
        img = GetComponent<Image>();
    }

    public void SetToLow()
    {
        PlayerPrefs.SetInt("UseSunShafts", 0);
        PlayerPrefs.SetInt("UseDepthOfField", 0);
        PlayerPrefs.SetInt("UseAmbientOcclusion", 0);
        PlayerPrefs.SetInt("AntiAliasing", 0);
        PlayerPrefs.SetInt("UseVSync", 0);
        PlayerPrefs.SetInt("UseDL", 0);
        img.color = Color.green;
    }
}
