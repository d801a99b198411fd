/*
 * Resets a configured list of PlayerPrefs keys, either by deleting them or by setting each to a
 * matching integer. Each time, it sends "Reset" to the listed buttons so they can reread the
 * values.
 */
using UnityEngine;

[System.Serializable]
public class DeletePlayerPrefs : MonoBehaviour
{

	public string[] playerPrefNames;

	public int[] newIntValues;

	public GameObject[] buttons;

	public virtual void SetToDefault()
	{
		for (int i = 0; i < playerPrefNames.Length; i++)
		{
			PlayerPrefs.DeleteKey(playerPrefNames[i]);
		}
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].SendMessage("Reset");
		}
	}

	public virtual void SetToValue()
	{
		for (int i = 0; i < playerPrefNames.Length; i++)
		{
			// newIntValues is paired with playerPrefNames by index and must be at least as long.
			PlayerPrefs.SetInt(playerPrefNames[i], newIntValues[i]);
		}
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].SendMessage("Reset");
		}
	}

	public virtual void Main()
	{
	}

}
