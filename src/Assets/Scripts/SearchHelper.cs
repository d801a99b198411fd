/*
 * Animates a waiting label by appending zero to three dots to its starting text, one step every
 * speed seconds, and can hide it while Photon is connected.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;

[Serializable]
public class SearchHelper : MonoBehaviour
{
	public float speed;
	
	private float timer = 0.0f;
	
	private Text textComp;
	
	private string startText;
	
	private int count = 0;
	
	public bool hideIfConnected = false;
	
	public virtual void Start() {
		textComp = GetComponent<Text>();
		startText = textComp.text;
	}
	
	public virtual void Update() {
		timer += Time.deltaTime;
		// The timer resets to 0 rather than subtracting speed, so leftover time is dropped; with
		// speed 0.5 a full four-step cycle takes at least 2 s.
		if (!(timer <= speed)) {
			if (count == 0) {
				textComp.text = startText;
				count++;
			}
			else {
				if (count == 1) {
					textComp.text = RuntimeServices.op_Addition(startText, ".");
					count++;
				}
				else {
					if (count == 2) {
						textComp.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(startText, "."), ".");
						count++;
					}
					else {
						if (count == 3) {
							textComp.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(startText, "."), "."), ".");
							count = 0;
						}
					}
				}
			}
			timer = 0;
		}
		if (hideIfConnected) {
			textComp.enabled = !PhotonNetwork.connected;
		}
	}
	
	public virtual void Main() {
	}
}
