/*
 * Shows a baby's condition as text. Each frame it takes the worst of sickness, absolute heat and
 * drownness and buckets it into five levels. A random phrase for the level is picked only when the
 * level changes, and the numeric readouts are refreshed every frame. BabyStats is fetched lazily
 * from baby until it is found.
 */
using UnityEngine;
using UnityEngine.UI;
public class BabyStatusText : MonoBehaviour {
	public string[] perfect;
	public string[] good;
	public string[] okay;
	public string[] bad;
	public string[] horrible;
	
	public Text statusTxt;
	public Text healthTxt;
	public Text tempTxt;
	public Text oxyTxt;
	public BabyStats babyStats;
	public GameObject baby;
	

	float worstCondition;

	public int curCondition;
	public int lastCondition;

	// Update is called once per frame
	
	public void Update () {
		if(baby && babyStats) //only if this exists does anything
		{
			// The comparisons are strict, so ties fall through to drownness. Sickness 40, heat 40,
			// drownness 10 therefore picks 10.
			if(babyStats.sickness > Mathf.Abs(babyStats.heat) && babyStats.sickness > babyStats.drownness)
				worstCondition = babyStats.sickness;
			else if(Mathf.Abs(babyStats.heat) > babyStats.sickness && Mathf.Abs(babyStats.heat) > babyStats.drownness)
				worstCondition = Mathf.Abs(babyStats.heat);
			else
				worstCondition = babyStats.drownness;
			
			// Each threshold overwrites the last. For example, 65 passes 20, 40 and 60, which
			// gives level 3.
			curCondition = 0;
			if(worstCondition > 20)
				curCondition = 1;
			if(worstCondition > 40)
				curCondition = 2;
			if(worstCondition > 60)
				curCondition = 3;
			if(worstCondition > 80)
				curCondition = 4;
			
			
			SetStatusText(curCondition);
			SetTexts();
		}
		else
		{
			if(baby)
				babyStats = baby.GetComponent<BabyStats>();
		}
	}
	
	
	public void SetStatusText(int cc){
		// Only changes rerandomize the phrase. lastCondition starts at 0, so a first level of 0
		// leaves the text untouched.
		if(cc != lastCondition)
		{
			lastCondition = cc;
			if(cc == 0)
				statusTxt.text = "Status: " + perfect[Random.Range(0, perfect.Length)];
			if(cc == 1)
				statusTxt.text = "Status: " + good[Random.Range(0, good.Length)];
			if(cc == 2)
				statusTxt.text = "Status: " + okay[Random.Range(0, okay.Length)];
			if(cc == 3)
				statusTxt.text = "Status: " + bad[Random.Range(0, bad.Length)];
			if(cc == 4)
				statusTxt.text = "Status: " + horrible[Random.Range(0, horrible.Length)];
		}
		
	}
	
	public void SetTexts(){
		healthTxt.text = "Health: " + (100 - babyStats.sickness).ToString("f1") + "%";
		oxyTxt.text = "Oxygen: " + (100 - babyStats.drownness).ToString("f1") + "%";
		// Maps heat to degrees as 97.5 + heat/10. Heat 100 shows 107.5 F and heat -100 shows 87.5
		// F.
		tempTxt.text = "Temperature " + (97.5f + (babyStats.heat / 10f)).ToString("f1") + " F";
	}
}
