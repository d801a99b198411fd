using UnityEngine;

public class MenuOffHelper : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    public void TurnOnChar()
    {
        // Online, only the local main camera is resumed. Offline, both players share the scene, so
        // both named cameras are resumed.
        if(!PhotonNetwork.offlineMode)
            Camera.main.SendMessage("TurnOnPlayer");
        else
        {
            //Badly made this happen for now to test multiplayer offline. Not sure why getcomponentInChildren wasn't working.
            GameObject.Find("BabyCam").SendMessage("TurnOnPlayer");
            GameObject.Find("DadCam").SendMessage("TurnOnPlayer");
        }
    }
}
