/*
 * Spins its object about the world up axis at rotSpeed degrees per second.
 */
using System;
using UnityEngine;
using Object=UnityEngine.Object;

[Serializable]
public class Fan : MonoBehaviour
{
    public float rotSpeed;
    void Start()
    {
    }

    void Update()
    {
        transform.Rotate(Vector3.up * rotSpeed * Time.deltaTime, Space.World);
    }
}
