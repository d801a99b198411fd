using UnityEngine;

public class ObjAwakeRot : MonoBehaviour
{
    public Vector3 startRot;
    // Start is called before the first frame update
    public void Start()
    {
        // This sets the world rotation, not the local one, from startRot in Euler degrees.
        transform.rotation = Quaternion.Euler(startRot);
    }
}
