/*
 * Applies a sickness amount to a named object over the network. Then, as configured, it plays a
 * sound, destroys itself or an attached object, or marks itself empty. Interact credits
 * achievements on the calling client only, then broadcasts RPCInteract, which every client runs.
 */
using UnityEngine;

public class MakeSick : MonoBehaviour
{
    public float sicknessFactor;
    public GameObject soundObj;
    public bool destruct;
    public bool empty;
    public GameObject emptyObj;
    public int challengeId;
    GameObject baby;
    public PhotonView netView;
    public bool isBleach;
    public bool isTrash;
    public AchievementManager achievementManager;
    // Start is called before the first frame update
    public void Start()
    {
        
            achievementManager = GameObject.Find("AchievementManager").GetComponent<AchievementManager>();
        
        netView = GetComponent<PhotonView>();
    }
    public void Interact(string input)
    {
        // The first three characters of the input pick the case. A name starting with "Dad" on a
        // trash item adds 1 to achievement 3, and one starting with "Bab" on a bleach item adds 1
        // to achievement 10.
        if (input.Substring(0,3)=="Dad" && isTrash)
        {
            achievementManager.AddToAchievement(3, 1);
        }
        if (input.Substring(0, 3) == "Bab" && isBleach)
        {
            achievementManager.AddToAchievement(10, 1);
        }
        // When offline, only the achievement steps above happen; the sickness itself is applied
        // only through the RPC.
        if (PhotonNetwork.connected)
        {
            netView.RPC("RPCInteract", PhotonTargets.All, input);
        }
    }
    [PunRPC]
    public void RPCInteract(string input)
    {
        if (enabled)
        {
            baby = GameObject.Find(input);
            baby.SendMessage("MakeSick", sicknessFactor);

            if (soundObj)
            {
                Instantiate(soundObj, transform.position, transform.rotation);
            }
            if (destruct)
            {

                // Destroy takes effect at the end of the frame, so the challenge lookup below
                // still runs.
                Destroy(gameObject);
                if (GameObject.Find("BabyChallengeManager"))
                {
                    Debug.Log("Here");
                    GameObject.Find("BabyChallengeManager").GetComponent<BabyChallengeManager>().FinishChallenge(challengeId);
                }


            }
            if (emptyObj)
            {
                Destroy(emptyObj);
            }
            if (empty)
            {
                gameObject.tag = "Empty";
                Destroy(this);
            }
            if (isBleach && GameObject.Find("BabyChallengeManager"))
            {
                GameObject.Find("BabyChallengeManager").GetComponent<BabyChallengeManager>().FinishChallenge(challengeId);
            }
        }
    }
}
