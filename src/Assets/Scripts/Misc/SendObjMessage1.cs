/*
 * Relays babies entering and leaving this trigger to obj, sending message on entry and
 * removeMessage on exit, each with the baby's name.
 */
using UnityEngine;

public class SendObjMessage1 : MonoBehaviour {

    public GameObject obj;
    public string message;
    public string removeMessage;

    public Cabinet2 fridgeDoor;

    public Door1 showerdoor;

    // Use this for initialization
    void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // Clamping to four characters keeps short names from making Substring throw; those names
        // simply fail the "Baby" match.
        if (other.transform.gameObject.name.Substring(0, Mathf.Clamp(other.transform.gameObject.name.Length, 0, 4)) == "Baby")
        {
            obj.SendMessage(message, other.transform.gameObject.name);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.gameObject.name.Substring(0, Mathf.Clamp(other.transform.gameObject.name.Length, 0, 4)) == "Baby")
        {
            obj.SendMessage(removeMessage, other.transform.gameObject.name);
        }
    }
}
