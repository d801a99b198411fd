/*
 * Starts a challenge from a four-character code: the first two digits give the current challenge
 * and the next two the selected one. It also asks the SteamManager object to switch leaderboards,
 * passing the text of this object's first child. Then it enables and starts whichever challenge
 * manager is assigned.
 */
using System;
using UnityScript.Lang;

[global::System.Serializable]
public class ChallengeStarter : global::UnityEngine.MonoBehaviour {
    public ChallengeManager challengeManager;
    
    public BabyChallengeManager babyChallengeManager;
    
    private global::UnityEngine.GameObject lBoards;
    
    public ChallengeStarter() {
    }
    
    public virtual void Start() {
    }

    public virtual void StartChallenge(string input) {
        lBoards = global::UnityEngine.GameObject.Find("SteamManager");
        lBoards.SendMessage("ChangeLeaderboard", this.transform.GetChild(0).GetComponent<global::UnityEngine.UI.Text>().text);
        // Example: input 0307 gives current challenge 3 and selected challenge 7. Input shorter
        // than four characters makes Substring throw.
        int currentChallenge = UnityBuiltins.parseInt(input.Substring(0, 2));
        int selectedChallenge = UnityBuiltins.parseInt(input.Substring(2, 2));
        // A regular challengeManager takes priority. The baby manager is used only when no regular
        // one is assigned.
        if (this.challengeManager) {
            this.challengeManager.gameObject.SetActive(true);
            this.challengeManager.BeginChore(currentChallenge, selectedChallenge);
        }
        else {
            this.babyChallengeManager.gameObject.SetActive(true);
            this.babyChallengeManager.BeginChore(currentChallenge, selectedChallenge);
        }
    }

    public virtual void Main() {
    }
}
