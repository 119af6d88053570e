/*
 * Turns taps and swipes on a full-width touch area into page notifications. Start stretches the x
 * scale to the screen width and sets movementObject and target to this object when they are unset.
 * singleTouch records where a touch began. While the touch lasts, a move over 40 px vertically
 * toggles the page buttons, and a move over 40 px horizontally flips the page. A touch that ends
 * without a swipe flips back in the left quarter, flips forward in the right quarter, and toggles
 * the buttons in between.
 */
using UnityEngine;

public class BBCenterNavButton : BBTouchable
{

public GameObject target;
public string touchMessageUp = "doTouchUp";
public string touchMessageDown = "doTouchDown";

public bool playButtonSound = true;
public bool playCheckboxSound;
	
	
private int thisTouchID = -1;
private int swipeTouchID = -1;
private Vector2 touchDown;

	void Start ()
	{
	  var theCam = Camera.mainCamera;
		float orthographicSize = theCam.orthographicSize;
		float theHeight = BBGameScreen.Height();
		theHeight = theHeight / 2;
		var pixelSize = orthographicSize / theHeight;
		// pixelSize converts pixels to world units, so this scale covers the full screen width.
		// For example, orthographicSize 384 at a height of 768 gives 1, and a width of 1024 gives
		// an x scale of 1024.
		float theWidth = BBGameScreen.Width();
		theWidth = theWidth * pixelSize;
		Vector3 theScale = transform.localScale;
		theScale.x = theWidth;
		transform.localScale = theScale;
		if(gameObject.collider == null) {
			print("NO COLLIDER FOR BUTTON: " + name );
		}
		if(movementObject == null) {
			movementObject = gameObject;
		}
		if(target == null) {
			target = gameObject;
		}
		gameObject.tag = "touchable";
	}
	
	override public void singleTouch(BBTouchEvent touch)
	{
		if (touch.touchedObject != gameObject) {
			return;
		}
		
		// A new touchIndex or a touch-down starts a gesture and clears the last swipe. Later events
		// with the same index are compared with the recorded touch-down point.
		if(thisTouchID != touch.touchIndex || touch.phase == TouchPhase.Began) {
			touchDown = touch.screenPosition;
			thisTouchID = touch.touchIndex;
			swipeTouchID = -1;
		}
		else {
			// check for swipe
			
			var movementVectorX = touchDown.x - touch.screenPosition.x;
			var movementVectorY = touchDown.y - touch.screenPosition.y;
			// Vertical is tested first, so a diagonal beyond 40 px on both axes counts as
			// vertical. A current y larger than the touch-down y counts as up. A finger moving to
			// smaller x is a left swipe, which flips forward.
			if(Mathf.Abs(movementVectorY) > 40) {
				if(movementVectorY < 0) {
					swipeUp(thisTouchID);
				}
				else {
					swipeDown(thisTouchID);
				}
			}
			else if(Mathf.Abs(movementVectorX) > 40) {
				if(movementVectorX < 0) {
					swipeRight(thisTouchID);
				}
				else {
					swipeLeft(thisTouchID);
				}
			}
			else {
				// no swipe

				if (touch.phase == TouchPhase.Ended) {
					// A touch that already fired a swipe but ends back within 40 px of where it
					// started triggers no tap action.
					if(swipeTouchID == thisTouchID) {
						thisTouchID = -1;
						return;
					}
					thisTouchID = -1;
					
					// The thirds of the choice are quarters of the width. At 1024 px, x below 256
					// flips back, x above 768 flips forward, and anything in between toggles the
					// buttons.
					if(touch.screenPosition.x < BBGameScreen.Width() / 4f) {
						BBNotificationServer.instance.postNotification("BBFlipBackward");
					}
					else if(touch.screenPosition.x > BBGameScreen.Width() - BBGameScreen.Width() / 4f) {
						BBNotificationServer.instance.postNotification("BBFlipForward");
					}
					else {
						BBNotificationServer.instance.postNotification("BBTogglePageButtons");
					}
					return;
				}
			}
		}
	}
	
	void swipeDown(int theTouchID)
	{
		// swipeTouchID lets each touch fire at most one swipe, however many move events follow; the
		// next gesture clears it.
		if(swipeTouchID == theTouchID) {
			return;
		}
		swipeTouchID = theTouchID;
		
		BBNotificationServer.instance.postNotification("BBTogglePageButtons");
	}
	
	void swipeUp(int theTouchID)
	{
		if(swipeTouchID == theTouchID) {
			return;
		}
		swipeTouchID = theTouchID;
		
		BBNotificationServer.instance.postNotification("BBTogglePageButtons");
	}
	void swipeLeft(int theTouchID)
	{
		if(swipeTouchID == theTouchID) {
			return;
		}
		swipeTouchID = theTouchID;		
		BBNotificationServer.instance.postNotification("BBFlipForward");
	}
	void swipeRight(int theTouchID)
	{
		if(swipeTouchID == theTouchID) {
			return;
		}
		swipeTouchID = theTouchID;
		BBNotificationServer.instance.postNotification("BBFlipBackward");
	}
}
