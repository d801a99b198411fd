/*
 * Stops physics from ever putting this object's Rigidbody to sleep.
 */
using UnityEngine;

[System.Serializable]
public class NeverSleep : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        // Needs a Rigidbody on the same GameObject.
        GetComponent<Rigidbody>().sleepThreshold = 0;
    }

    public virtual void Main()
    {
    }
}
