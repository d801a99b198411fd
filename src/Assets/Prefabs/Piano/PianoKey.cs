/*
 * A piano key: an interaction adds to achievement 20 and, through an RPC to all clients, plays the
 * key's sound and nudges the key in, which Update then eases back to its start position.
 */
using UnityEngine;

[System.Serializable]
public class PianoKey : MonoBehaviour {

	public AudioSource aud;

	public PhotonView netView;
	public Vector3 startPos;

	public AchievementManager achievementManager;

	// Use this for initialization
	void Start () {
		achievementManager = GameObject.Find("AchievementManager").GetComponent<AchievementManager>();
		aud = GetComponent<AudioSource>();
		netView = GetComponent<PhotonView>();
		startPos = transform.localPosition;
	}

	void Update () {
		// At 60 fps each frame closes a quarter of the gap (1/60 * 15 = 0.25).
		transform.localPosition = Vector3.Lerp(transform.localPosition, startPos, Time.deltaTime * 15);
	}

	public void Interact (GameObject inputObj) {
		achievementManager.AddToAchievement(20, 1);
		netView.RPC("RPCInteract", PhotonTargets.All);
	}

	[PunRPC]
	public void RPCInteract () {
		aud.Play();

		transform.localPosition += new Vector3(0, 0, 0.03f);
	}
}
