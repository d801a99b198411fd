/*
 * Fades a UI Text in or out after fadeDelay seconds, choosing the direction from its current
 * alpha; Start runs the fade when fadeOnStart is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextFade : MonoBehaviour
{
	public float fadeTime;
	public bool fadeOnStart;
	public float fadeDelay;
	
	private Text textComp;
	
	public void Start()
	{
		textComp = GetComponent(typeof(Text)) as Text;
		
		if(fadeOnStart)
		{
			StartCoroutine(Fade());
		}
	}
	
	public IEnumerator Fade()
	{
		yield return new WaitForSeconds(fadeDelay);
		
		// Fully transparent text fades in. Any other alpha fades out starting from 1, so
		// half-visible text first jumps to opaque.
		if(textComp.color.a <= 0)
		{
			float timer = 0;
			
			while(timer < 1)
			{
				float alpha = timer;
				Color color = textComp.color;
				
				color.a = alpha;
				textComp.color = color;
				
				// Each frame adds deltaTime/fadeTime: with fadeTime 2 at 60 fps that is about
				// 0.0083, about 120 frames in all. The line after the loop pins alpha to exactly 1
				// because the last step overshoots.
				timer += Time.deltaTime / fadeTime;
				yield return null;
			}
			textComp.color = new Color(textComp.color.r, textComp.color.g, textComp.color.b, 1);
		}
		else
		{
			float timer = 1;
			
			while(timer > 0)
			{
				float alpha = timer;
				Color color = textComp.color;
				
				color.a = alpha;
				textComp.color = color;
				
				timer -= Time.deltaTime / fadeTime;
				yield return null;
			}
			textComp.color = new Color(textComp.color.r, textComp.color.g, textComp.color.b, 0);
		}
	}
}
