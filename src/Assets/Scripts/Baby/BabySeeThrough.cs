/*
 * Once SetAsSee runs, tints the occlusion color each frame between colorRange[0] and
 * colorRange[1], using the largest of the grandparent BabyStats' sickness, drownness and absolute
 * heat on a 0 to 100 scale.
 */
using UnityEngine;

[System.Serializable]
public class BabySeeThrough : MonoBehaviour {

	bool isSeeThrough;
	BabyStats babyStat;
	float highVal;

	public Color[] colorRange;

	Renderer rend;

	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if(isSeeThrough == true) {
			if(babyStat.sickness >= babyStat.drownness && babyStat.sickness >= Mathf.Abs(babyStat.heat))
				highVal = babyStat.sickness;
			else if(babyStat.drownness >= babyStat.sickness && babyStat.drownness >= Mathf.Abs(babyStat.heat))
				highVal = babyStat.drownness;
			else
				highVal = Mathf.Abs(babyStat.heat);

			// Example: sickness 20, drownness 10 and heat -60 pick 60, so the color sits 60% of
			// the way to colorRange[1].
			rend.material.SetColor("_OcclusionColor", Color.Lerp(colorRange[0], colorRange[1], highVal/100));
		}
	}

	public void SetAsSee () {
		isSeeThrough = true;

		babyStat = transform.parent.transform.parent.GetComponent<BabyStats>();
	}
}
