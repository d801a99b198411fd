/*
 * Shows the tased effect object when SuperTased is called.
 */
using UnityEngine;
public class TasedEffect : MonoBehaviour
{
    public GameObject tasedFx;

    public void SuperTased()
    {
        tasedFx.SetActive(true);
    }
}
