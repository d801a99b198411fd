using UnityEngine;

[System.Serializable]
public class NeverSleep : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        GetComponent<Rigidbody>().sleepThreshold = 0.01f;
    }

    public virtual void Main()
    {
    }
}
