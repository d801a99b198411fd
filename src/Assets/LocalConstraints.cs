/*
 * Pins the object's local z position to a fixed value. LateUpdate runs after every Update, so it
 * undoes any z movement made earlier in the frame.
 */
using UnityEngine;

public class LocalConstraints : MonoBehaviour
{
    public bool lockX;
    public bool lockY;
    public bool lockZ;
    Rigidbody rb;
    // Start is called before the first frame update
    public void Start()
    {
        rb=GetComponent<Rigidbody>();
    }


    public void LateUpdate()
    {
        float locZ = -2.901361f;
        Vector3 tempVector = transform.localPosition;
        tempVector.z = locZ;
        transform.localPosition = tempVector;
    }

}
