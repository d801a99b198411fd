/*
 * Coroutine that grows MaskParent toward twenty times its start scale over about one second of
 * frames, then deactivates it and the Background object.
 */
using System.Collections;
using UnityEngine;

public partial class Console
{

	public virtual IEnumerator CloseMask()
	{
		GameObject maskParent = GameObject.Find("MaskParent");
		Vector3 startSize = maskParent.transform.localScale;
		float timer = 0;
		while (timer < 1)
		{
			maskParent.transform.localScale = Vector3.Lerp(startSize, startSize * 20, timer);
			timer += Time.deltaTime;
			yield return null;
		}
		maskParent.SetActive(false);
		GameObject.Find("Background").SetActive(false);
	}

}
