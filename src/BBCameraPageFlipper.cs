/*
 * Plays a page-turn effect when BBFlipForward or BBFlipBackward is posted. setup works out a
 * centred viewport rect with the pageWidth:pageHeight aspect and hides the pageCell edge sprite.
 * Each flip shrinks the flip camera's viewport width from that rect's width to zero. Meanwhile it
 * slides the camera and the edge sprite sideways, then hides the sprite. The forward flip leaves
 * the viewport's x as it is, while the backward flip moves x right so the right edge stays fixed.
 * reset puts back the rect and position saved by setup, and the flips do not call it themselves.
 */
using UnityEngine;
using System.Collections;

public class BBCameraPageFlipper : MonoBehaviour {
public float duration = 0.5f;
public Camera pageFlipCam;
public BBSpriteController pageCell;
public float animFPS = 30f;
public float pageWidth = 1024;
public float pageHeight = 768;

private float pageCellWidth;

private Rect resetRect;
private Vector3 resetPosition;

	void Start () {
		setup();
		BBNotificationServer.instance.addObserver(gameObject,"BBFlipForward");
		BBNotificationServer.instance.addObserver(gameObject,"BBFlipBackward");
	}
	
	public void BBFlipForward () {
		doFlipForward();
	}
	
	public void BBFlipBackward () {
		doFlipBackward();
	}
	
	public void setup() {
		if(pageFlipCam == null) {
			pageFlipCam = (Camera) GetComponent(typeof(Camera));
		}
		// The sprite's full width is read once here, because each flip overwrites
		// pageCell.pixelWidth and leaves it near 5 px.
		pageCellWidth = pageCell.pixelWidth;
		
		// Example: a 1024x768 page on a 1366x768 camera gives a new width of 1024 px. That is a
		// viewport width of about 0.75, with x about 0.125 to centre it.
		var theRatio = pageWidth / pageHeight;
		var theNewWidth = pageFlipCam.pixelHeight * theRatio;
		var theViewportWidth = theNewWidth / pageFlipCam.pixelWidth;
		resetRect = pageFlipCam.rect;
		resetRect.width = theViewportWidth;
		resetRect.x = (1 - theViewportWidth) / 2;
		resetPosition = pageFlipCam.transform.localPosition;
		
		pageCell.hide();
	}
	
	public void reset() {
		pageFlipCam.rect = resetRect;
		pageFlipCam.transform.localPosition = resetPosition;
	}
	
	public void doFlipForward() {
		StartCoroutine(flipForward());
	}
	
	public void doFlipBackward() {
		StartCoroutine(flipBackward());
	}
	
	IEnumerator flipForward() {
	var startWidth = resetRect.width;
	var endWidth = 0f;
	var startX = 0f;
	var endX = -512f;
	var startCell = 512f;
	var endCell = -620f;
	
	// In portrait the offsets follow pageWidth. At 1024 that gives endX -512, a sprite start of
	// 512 and a sprite end of -612, against the landscape end of -620.
	if(BBGameScreen.Height() > BBGameScreen.Width()) {
		endX = pageWidth / -2;
		startCell = -endX;
		endCell = endX - 100;
		
	}
	
	float fStartTime = Time.time;
	float fLerpLength = duration;
	float fCurrLerp = (Time.time - fStartTime) / fLerpLength;

	var startPixelWidth = 5f;
	var fullPixelWidth = pageCellWidth;

	// The rect starts from the camera's current rect, so its x is whatever it is now, and only the
	// width is animated.
	var cameraRect = pageFlipCam.rect;
	var position = pageFlipCam.transform.localPosition;
	var pageCellPosition = new Vector3(startCell,0,0);

	pageCell.show();
	pageCell.transform.localPosition = pageCellPosition;
	pageCell.updateMe();
	
	while( fCurrLerp <= 1) {
		fCurrLerp = (Time.time - fStartTime) / fLerpLength;
		cameraRect.width = Mathf.Lerp(startWidth,endWidth,fCurrLerp);
		pageFlipCam.rect = cameraRect;
		
		position.x = Mathf.Lerp(startX,endX,fCurrLerp);		
		pageFlipCam.transform.localPosition = position;
		
		// The edge sprite widens from 5 px to full width up to halfway, then narrows again, each
		// half on its own 0..1 t.
		if(fCurrLerp > 0.5) {
			pageCell.pixelWidth = Mathf.Lerp(fullPixelWidth,startPixelWidth,(fCurrLerp - 0.5f) * 2);
		}
		else
		{
			pageCell.pixelWidth = Mathf.Lerp(startPixelWidth,fullPixelWidth,fCurrLerp * 2);
		}
		
		pageCellPosition.x = Mathf.Lerp(startCell,endCell,fCurrLerp);
		pageCell.transform.localPosition = pageCellPosition;
		pageCell.updateMe();
		
		yield return new WaitForSeconds(1/animFPS);
	}
	
	pageCell.hide();
}
	IEnumerator flipBackward() {
	var startWidth = resetRect.width;
	var endWidth = 0f;
	var startCamX = resetRect.x;
	// Because x grows by exactly the width lost, x plus width stays at resetRect.x plus
	// resetRect.width throughout.
	var endCamX = resetRect.width + resetRect.x;
	var startPixelWidth = 5f;
	var fullPixelWidth = pageCellWidth;
	
	var startX = 0f;
	var endX = 512f;
	var startCell = -620f;
	var endCell = 560f;
	
	// In portrait, a 1024 page gives endX 512, a sprite start of -612 and a sprite end of 562.
	if(BBGameScreen.Height() > BBGameScreen.Width()) {
		endX = pageWidth / 2;
		startCell = -(endX + 100);
		endCell = endX + 50;
	}
	
		
	float fStartTime = Time.time;
	float fLerpLength = duration;
	float fCurrLerp = (Time.time - fStartTime) / fLerpLength;

	var cameraRect = pageFlipCam.rect;
	var position = pageFlipCam.transform.localPosition;
	var pageCellPosition = new Vector3(startCell, 0,0);

	pageCell.show();
	pageCell.transform.localPosition = pageCellPosition;
	pageCell.updateMe();

	while( fCurrLerp <= 1) {
		fCurrLerp = (Time.time - fStartTime) / fLerpLength;
		cameraRect.width = Mathf.Lerp(startWidth,endWidth,fCurrLerp);
		cameraRect.x = Mathf.Lerp(startCamX,endCamX,fCurrLerp);

		pageFlipCam.rect = cameraRect;
		
		position.x = Mathf.Lerp(startX,endX,fCurrLerp);		
		pageFlipCam.transform.localPosition = position;

		if(fCurrLerp > 0.5) {
			pageCell.pixelWidth = Mathf.Lerp(fullPixelWidth,startPixelWidth,(fCurrLerp - 0.5f) * 2);
		}
		else
		{
			pageCell.pixelWidth = Mathf.Lerp(startPixelWidth,fullPixelWidth,fCurrLerp * 2);
		}

		pageCellPosition.x = Mathf.Lerp(startCell,endCell,fCurrLerp);
		pageCell.transform.localPosition = pageCellPosition;
		pageCell.updateMe();
		
		yield return new WaitForSeconds(1/animFPS);
	}
	pageCell.hide();
}
}
