/*
 * Relays trigger contacts to obj by message. Objects whose names begin with "Baby" send message on
 * entry and removeMessage on exit, each with the baby's name. With oven set, a "Frying Pan" sends
 * message2 with the pan on entry and with this trigger object on exit. Its entry also starts
 * cookChore unless isGrill is set or a ChallengeManager exists. With water set, Update mirrors
 * waterSource.state into hasWater, so babies that enter get the GasolineClean RPC.
 */
using UnityEngine;

public class SendObjMessage : MonoBehaviour {

    public GameObject obj;
    public string message;
    public string removeMessage;

    public bool oven;
    public string message2;
    public GameObject cookChore;

    public BathWater waterSource;
    public bool water;
    public bool hasWater;

    public bool isGrill;

    // Use this for initialization
    void Start () {
        if(water)
            waterSource = obj.GetComponent<BathWater>();
    }
	
	// Update is called once per frame
	void Update () {
        if (water)
        {
            if (waterSource.state)
                hasWater = true;
            else
                hasWater = false;
        }
	}

    void OnTriggerEnter(Collider other)
    {
        // Clamping the length to 4 lets names shorter than four characters be compared whole
        // instead of making Substring throw.
        if (other.transform.gameObject.name.Substring(0, Mathf.Clamp(other.transform.gameObject.name.Length, 0, 4)) == "Baby")
        {
            
            obj.SendMessage(message, other.transform.gameObject.name);
            if (water && hasWater)
                other.transform.gameObject.GetComponent<PhotonView>().RPC("GasolineClean", PhotonTargets.All);
        }

        if (oven && other.gameObject.name == "Frying Pan")
        {
            obj.SendMessage(message2, other.gameObject);
            if (!isGrill && !GameObject.Find("ChallengeManager"))
                cookChore.SendMessage("StartChore");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.gameObject.name.Substring(0, Mathf.Clamp(other.transform.gameObject.name.Length, 0, 4)) == "Baby")
        {
            obj.SendMessage(removeMessage, other.transform.gameObject.name);
        }

        if (oven && other.gameObject.name == "Frying Pan")
            obj.SendMessage(message2, this.gameObject);
    }
}
