/*
 * Animates a bookmark sprite once. On Start it parents itself to the MenuCamera and moves the
 * start and end positions so they count from the screen's top-left corner. It then runs step1 to
 * step4 in turn: an optional fade in, a tween from the start pose to the end pose, an optional
 * fade out, and deletion of the sprite. Each step's coroutine ends by sending the next step's name
 * back with SendMessage, so each step starts only after the one before it finishes.
 */
using UnityEngine;
using System.Collections;

public class BBBookmarkAnimator : MonoBehaviour {
public Vector3 startPosition;
public Vector3 endPosition;
public Vector3 startRotation;
public Vector3 endRotation;
public bool fadeIn;
public float animTime = 1f;
public float animFPS = 15f;
public bool fadeOut = true;
public float fadeTime = 1f;

private BBSpriteController sprite;

void Start() {
	sprite = (BBSpriteController)GetComponent(typeof(BBSpriteController));
	GameObject theMenuCam = GameObject.FindWithTag("MenuCamera");
	if(theMenuCam == null) {
		print ("CANNOT FIND MENU CAM FOR BOOKMARK ANIM");
	}
	
	transform.parent = theMenuCam.transform;
	
	float orthographicSize = theMenuCam.camera.orthographicSize;
	float theHeight = BBGameScreen.Height();
	theHeight = theHeight / 2;
	// orthographicSize is half the view height in world units, so pixelSize is world units per
	// screen pixel. For example, size 384 at a height of 768 gives 1, and a width of 1024 then
	// gives a half-width of 512 units.
	var pixelSize = orthographicSize / theHeight;
	
	theHeight = orthographicSize;
	float theWidth = BBGameScreen.Width();
	theWidth = theWidth / 2;
	theWidth = theWidth * pixelSize;
	
	print ("height " + theHeight + " width " + theWidth);
	// Adding the half-height and subtracting the half-width moves the inspector offsets from the
	// camera centre to its top-left corner.
	startPosition.y = startPosition.y + theHeight;
	startPosition.x = startPosition.x - theWidth;
	endPosition.y = endPosition.y + theHeight;
	endPosition.x = endPosition.x - theWidth;
	
	transform.localPosition = startPosition;
	transform.eulerAngles = startRotation;
	sprite.updateMe();
	step1();
}
	public void step1() {
		if(fadeIn) {
			StartCoroutine(doFade(0,1,gameObject,"step2"));
		}
		else {
			step2();
		}
	}
	public void step2() {
		gotoEnd(animTime, gameObject, "step3");
	}

	public void step3() {
		if(fadeOut) {
			StartCoroutine(doFade(1,0,gameObject,"step4"));
		}
		else {
			step4();
		}
	}
	public void step4() {
		sprite.deleteSprite();
	}
	
	public void gotoEnd(float time, GameObject notificationDelegate, string delegateMessage) {
	StartCoroutine(tween(startPosition,startRotation,endPosition,endRotation,time,notificationDelegate,delegateMessage));
	}
	
IEnumerator tween(Vector3 startPos, Vector3 startRot , Vector3 endPos, Vector3 endRot,float duration, GameObject notificationDelegate, string delegateMessage) {
float fStartTime = Time.time;
float fLerpLength = duration;
float fCurrLerp = (Time.time - fStartTime) / fLerpLength;

	transform.localPosition = startPos;
	transform.eulerAngles = startRot;
	sprite.updateMe();
	

	// t is based on time, and the loop runs one more step once t reaches or passes 1. Vector3.Lerp
	// clamps t, so the last step lands exactly on the end pose. Euler angles are lerped per
	// component, so a turn from 350 to 10 sweeps 340 degrees backwards.
	while( fCurrLerp <= 1) {
		fCurrLerp = (Time.time - fStartTime) / fLerpLength;
		transform.localPosition = Vector3.Lerp(startPos,endPos,fCurrLerp);
		transform.eulerAngles = Vector3.Lerp(startRot,endRot,fCurrLerp);
		sprite.updateMe();
		yield return new WaitForSeconds(1/animFPS);
	}
    notificationDelegate.SendMessage(delegateMessage);

}

IEnumerator doFade (float start, float finish, GameObject notificationDelegate, string delegateMessage) {
float fStartTime = Time.time;
float fLerpLength = fadeTime;
float fCurrLerp = (Time.time - fStartTime) / fLerpLength;

	Color currentColor = sprite.spriteColor;
	// Only alpha is animated; the sprite's own RGB is kept.
	currentColor.a = start;
	while( fCurrLerp <= 1) {
		fCurrLerp = (Time.time - fStartTime) / fLerpLength;
		currentColor.a = Mathf.Lerp(start,finish,fCurrLerp);
		sprite.updateSpriteColor(currentColor);	
		yield return new WaitForSeconds(1/animFPS);
	}
    notificationDelegate.SendMessage(delegateMessage);

}
}
