/*
 * Writes a five-digit, zero-padded player count into a Text on every physics step. It shows either
 * the total across Photon or the count for the currently joined lobby.
 */
using System;

[global::System.Serializable]
public class ShowPlayerCount : global::UnityEngine.MonoBehaviour {
    public global::UnityEngine.UI.Text txt;
    
    public bool showTotalPlayerCount;
    
    public ShowPlayerCount() {
    }
    
    public virtual void Start() {
    }

    public virtual void FixedUpdate() {
        if (this.showTotalPlayerCount) {
            this.txt.text = PhotonNetwork.countOfPlayers.ToString("00000");
        }
        else {
            {
                int i = 0;
                while ((i < PhotonNetwork.LobbyStatistics.Count)) {
                    if ((PhotonNetwork.lobby.Name == PhotonNetwork.LobbyStatistics[i].Name)) {
                        // The lobby's reported count is shown plus one, so 4 displays as 00005. If
                        // no statistic matches the lobby name, the previous text stays.
                        this.txt.text = (PhotonNetwork.LobbyStatistics[i].PlayerCount + 1).ToString("00000");
                    }
                    i++;
                }
            }
        }
    }

    public virtual void Main() {
    }
}
