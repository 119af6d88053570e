/*
 * Flips this object's renderer on and off every blinkSpeed seconds from Start. Clearing blink in
 * stopBlinking ends the coroutine the next time its loop condition is checked.
 */
using UnityEngine;
using System.Collections;

public class BBBlinkingCursor : MonoBehaviour {
public float blinkSpeed = 0.25f;
bool blink;
private Renderer localRenderer;

void Start () {
	startBlinking();
}

void startBlinking() {
	blink = true;
	StartCoroutine(doBlink());
}

void stopBlinking() {
	blink = false;
}

IEnumerator doBlink() {
	while(blink) {
	renderer.enabled = !renderer.enabled;
	yield return new WaitForSeconds(blinkSpeed);	// cycle time of 0.5 sec
	}
}
}
