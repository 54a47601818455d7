/*
 * Pulses this object's Text forever. It starts invisible, fades alpha up over 2 seconds, then down
 * over 2, and each routine starts the other after its wait. Disabling the object stops the loop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeInOut : MonoBehaviour {

	private Text text;

	void Awake () 
	{
		text = GetComponent<Text>();
		text.CrossFadeAlpha(0.0f, 0, false);
    	StartCoroutine(FadeInRoutine());
	}
	
	IEnumerator FadeInRoutine ()
	{
		text.CrossFadeAlpha(1.0f, 2, false);
		yield return new WaitForSeconds(2);
		StartCoroutine(FadeOutRoutine());
	}
	
	IEnumerator FadeOutRoutine ()
	{
		text.CrossFadeAlpha(0.0f, 2, false);
		yield return new WaitForSeconds(2);
		StartCoroutine(FadeInRoutine());
	}
	
	void OnDisable ()
	{
		StopAllCoroutines();
	}
}
