/*
 * Hides a TextMesh at Start by setting its font material's alpha to 0. After fadeDelay it raises
 * alpha from 0 to 1 over fadeTime, stepping at animFPS.
 */
using UnityEngine;
using System.Collections;

public class BBFadeIn : MonoBehaviour {
public float fadeTime = 1f;
public float fadeDelay = 1f;
public float animFPS = 30f;

TextMesh theText;

	// Use this for initialization
	void Start () {
		theText = GetComponent(typeof(TextMesh)) as TextMesh;
		// The colour is set on the font's material rather than on this renderer, so other text
		// drawn with that material fades along with it.
		var newColor = theText.font.material.color;
		newColor.a = 0;
		theText.font.material.color = newColor;
		Invoke("startFade", fadeDelay);
	}
	
	public void startFade () {
		StartCoroutine(doFade());
	}
	
	IEnumerator doFade () {
	float fStartTime = Time.time;
	float fLerpLength = fadeTime;
	float fCurrLerp = (Time.time - fStartTime) / fLerpLength;

		Color currentColor = theText.font.material.color;
		currentColor.a = 0;
		while( fCurrLerp <= 1) {
			fCurrLerp = (Time.time - fStartTime) / fLerpLength;
			currentColor.a = Mathf.Lerp(0,1,fCurrLerp);
			theText.font.material.color = currentColor;
			yield return new WaitForSeconds(1/animFPS);	
		}
	}
}
