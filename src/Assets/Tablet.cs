/*
 * Shows a camera feed on the tablet. While the tablet is held and an object named HeadCam has its
 * mesh renderer on, ButtonDown takes the first child of HeadCam's root as the camera, points it at
 * the render texture, toggles it, and shows OnMats while it runs. Update switches that camera off
 * once the tablet is dropped.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tablet : MonoBehaviour
{
    public bool held;
    public GameObject babyCam;
    public RenderTexture rend;
    private Material[] OffMats;
    public Material[] OnMats;
    // Start is called before the first frame update
    public void Start()
    {
        OffMats = GetComponent<Renderer>().materials;
    }


    public void ButtonDown()
    {
        if (held)
        {
            GameObject headCam = GameObject.Find("HeadCam");
            if (headCam && headCam.GetComponent<MeshRenderer>().enabled)
            {
                babyCam = headCam.transform.root.GetChild(0).gameObject;
                babyCam.GetComponent<Camera>().targetTexture = rend;
                babyCam.GetComponent<Camera>().enabled = !babyCam.GetComponent<Camera>().enabled;
                GetComponent<Renderer>().materials = babyCam.GetComponent<Camera>().enabled ? OnMats : OffMats;
            }
        }
    }
    public void Update()
    {
        if (!held && babyCam != null)
        {
            babyCam.GetComponent<Camera>().enabled = false;
            babyCam = null;
        }
    }
}
