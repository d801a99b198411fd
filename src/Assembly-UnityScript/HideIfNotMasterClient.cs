/*
 * Shows obj only on the Photon master client. This is checked every frame, so the object follows
 * when the master role changes.
 */
using UnityEngine;

[System.Serializable]
public class HideIfNotMasterClient : MonoBehaviour
{

	public GameObject obj;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (PhotonNetwork.isMasterClient)
		{
			obj.SetActive(true);
		}
		else
		{
			obj.SetActive(false);
		}
	}

	public virtual void Main()
	{
	}

}
