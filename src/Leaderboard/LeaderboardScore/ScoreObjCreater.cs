/*
 * Builds a leaderboard as two stacked text columns, one of names and one of scores. ClearScores
 * empties both columns, and AddEntry adds one line to each.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class ScoreObjCreater : MonoBehaviour
{
	public Text playerName;
	public Text playerScore;
	// Use this for initialization
	void Start ()
	{
	}

	public virtual void ClearScores ()
	{
		playerName.text = string.Empty;
		// Each column restarts 450 wide and zero high, at its anchor.
		playerName.rectTransform.sizeDelta = new Vector2 (450, 0);
		playerName.rectTransform.anchoredPosition = new Vector2 (0, 0);
		playerScore.text = string.Empty;
		playerScore.rectTransform.sizeDelta = new Vector2 (450, 0);
		playerScore.rectTransform.anchoredPosition = new Vector2 (0, 0);
	}

	public virtual void AddEntry (string[] entry)
	{
		// entry[0] is the name and entry[1] the score, and each goes on its own line.
		playerName.text = RuntimeServices.op_Addition (playerName.text, RuntimeServices.op_Addition (entry [0], "\n"));
		// Each entry adds 75 to the height and moves the box down 25, so after three entries a
		// column is 225 high at y -75.
		playerName.rectTransform.sizeDelta = new Vector2 (450, playerName.rectTransform.sizeDelta.y + 75);
		playerName.rectTransform.anchoredPosition = new Vector2 (playerName.rectTransform.anchoredPosition.x, playerName.rectTransform.anchoredPosition.y - 25);
		playerScore.text = RuntimeServices.op_Addition (playerScore.text, RuntimeServices.op_Addition (entry [1], "\n"));
		playerScore.rectTransform.sizeDelta = new Vector2 (450, playerScore.rectTransform.sizeDelta.y + 75);
		playerScore.rectTransform.anchoredPosition = new Vector2 (playerScore.rectTransform.anchoredPosition.x, playerScore.rectTransform.anchoredPosition.y - 25);
	}

	public virtual void Main ()
	{
	}

}
