/*
 * When MicrowaveCooked is called, spawns the kill trigger, both sounds and the smoke at this
 * object's position and rotation, then destroys this object so that only its explosion effects
 * remain.
 */
using System;
using UnityEngine;
using Object=UnityEngine.Object;

[Serializable]
public class ExplodeInMicrowave : MonoBehaviour
{
    public GameObject explosionKillTrigger;
    public GameObject explodeSound;
    public GameObject shockSound;
    public GameObject smokeObj;
    void Start()
    {
    }

    public void MicrowaveCooked()
    {
        Instantiate(explosionKillTrigger, transform.position, transform.rotation);
        Instantiate(explodeSound, transform.position, transform.rotation);
        Instantiate(shockSound, transform.position, transform.rotation);
        Instantiate(smokeObj, transform.position, transform.rotation);

        Destroy(gameObject);
    }
}
