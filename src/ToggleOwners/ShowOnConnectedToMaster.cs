/*
 * Shows every object in obj when Photon reports a connection to the master server and hides them
 * all on disconnect, so these objects follow the connection state. Each entry must be assigned,
 * since an empty one throws partway through the loop.
 */
using System;

[global::System.Serializable]
public class ShowOnConnectedToMaster : global::UnityEngine.MonoBehaviour {
    public global::UnityEngine.GameObject[] obj;
    
    public ShowOnConnectedToMaster() {
    }
    
    public virtual void Start() {
    }

    public virtual void OnConnectedToMaster() {
        {
            int i = 0;
            while ((i < this.obj.Length)) {
                this.obj[i].SetActive(true);
                i++;
            }
        }
    }

    public virtual void OnDisconnectedFromPhoton() {
        {
            int i = 0;
            while ((i < this.obj.Length)) {
                this.obj[i].SetActive(false);
                i++;
            }
        }
    }

    public virtual void Main() {
    }
}
