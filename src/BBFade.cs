/*
 * Lerps the renderer's material colour from startColor to endColor over fadeDuration. It starts
 * fadeDelay seconds after Start when fadeOnStart is set, or whenever startFade is called. If
 * destroyAfterFade is set, it then has the object and its children delete their sprites and
 * destroys the object.
 */
using UnityEngine;
using System.Collections;

public class BBFade : MonoBehaviour {
public Color startColor = Color.grey;
public Color endColor = Color.grey;
public float fadeDuration = 1f;
public float fadeDelay = 1f;
public bool fadeOnStart = false;
public bool destroyAfterFade = true;
	// Use this for initialization
	void Start () {
		if(fadeOnStart) {
			Invoke("startFade", fadeDelay);
		}
		
	}
	
	public void startFade () {
		StartCoroutine(doFade(fadeDuration));
	}
	
	IEnumerator doFade (float duration) {
	float fStartTime = Time.time;
	float fLerpLength = duration;
	float fCurrLerp = (Time.time - fStartTime) / fLerpLength;
	renderer.material.color = startColor;

		while( fCurrLerp <= 1) {
			fCurrLerp = (Time.time - fStartTime) / fLerpLength;
			renderer.material.color = Color.Lerp(startColor, endColor, fCurrLerp);		
			// Steps come about 30 times a second, but t is based on time, so the total duration
			// holds. Color.Lerp clamps t, so the final step is exactly endColor.
			yield return new WaitForSeconds(1/30f);	
		}
		
		if(destroyAfterFade) {
			gameObject.BroadcastMessage("deleteSprite", SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
