/*
 * Each Toggle call flips a UI Text's color: the first call sets col2, the next col1, and so on.
 */
using UnityEngine;

[System.Serializable]
public class ToggleTextColor : MonoBehaviour {

	public Color col1;
	public Color col2;
	bool state = false;

	UnityEngine.UI.Text textComp;

	// Use this for initialization
	void Start () {
		textComp = GetComponent<UnityEngine.UI.Text>();
	}

	public void Toggle () {
		state = !state;
		if(state == true)
			textComp.color = col2;
		else
			textComp.color = col1;
	}
}
