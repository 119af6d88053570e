/*
 * Slides the page's button bars on and off screen. Start takes the bars' placed positions as their
 * showing positions. It parks the top bar movementDistance above and the bottom bars the same
 * distance below. It also subscribes to three notifications, which lead to startShow or startHide.
 * Each animation moves either the non-game bottom bar alone or the top and bottom bars together,
 * and it moves pageMarker the opposite way. areShowing changes only when an animation's loop ends.
 */
using UnityEngine;
using System.Collections;

public class BBButtonSlider : MonoBehaviour 
{
public float duration = 0.5f;
public GameObject topButtons;
public GameObject bottomButtons;
public GameObject bottomButtonsNonGame;
public GameObject pageMarker;
public float movementDistance = 150;
public float animFPS = 30f;
public bool nonGameBook = false;

private Vector3 topShowingPosition;
private Vector3 bottomShowingPosition;
private Vector3 topParkingPosition;
private Vector3 bottomParkingPosition;

private bool areShowing = false;


	void Start () {
		topShowingPosition = topButtons.transform.position;
		bottomShowingPosition = bottomButtons.transform.position;
		
		topParkingPosition = topShowingPosition;
		topParkingPosition.y += movementDistance;

		bottomParkingPosition = bottomShowingPosition;
		bottomParkingPosition.y -= movementDistance;
		
		topButtons.transform.position = topParkingPosition;
		bottomButtons.transform.position = bottomParkingPosition;
		
		// The non-game bottom bar uses the regular bottom bar's positions, so the two share the
		// same showing and parking spots.
		bottomButtonsNonGame.transform.position = bottomParkingPosition;
		// Each move is followed by an updateMe broadcast, so any component with that method
		// refreshes for the new transform.
		bottomButtonsNonGame.BroadcastMessage("updateMe",SendMessageOptions.DontRequireReceiver);
		bottomButtons.BroadcastMessage("updateMe",SendMessageOptions.DontRequireReceiver);
		topButtons.BroadcastMessage("updateMe",SendMessageOptions.DontRequireReceiver);
		
		BBNotificationServer.instance.addObserver(gameObject,"BBHidePageButtons");
		BBNotificationServer.instance.addObserver(gameObject,"BBShowPageButtons");
		BBNotificationServer.instance.addObserver(gameObject,"BBTogglePageButtons");

	}
	
	public void BBTogglePageButtons () {
		toggle();
	}
	
	/// <summary>
	/// Showing is blocked while a popup is up; hiding never is.
	/// </summary>
	public void BBShowPageButtons() {
		if (!BBTouchController.instance.hasPopup)
		{
			startShow();
		}
	}
	
	public void BBHidePageButtons() {
		startHide();
	}
	
	
	public void startShow() {
		// This guard skips a show when the bars already show, so repeated notifications do not
		// restart the slide.
		if(areShowing) {
			return;
		}
		StartCoroutine(doShow());
	}

	public void startHide() {
		if(!areShowing) {
			return;
		}
		StartCoroutine(doHide());
	}
	
	public void toggle() {
		if(areShowing) {
			startHide();
		}
		else if (!BBTouchController.instance.hasPopup)
		{
			startShow();
		}
	}

	
	IEnumerator doShow () {
	float fStartTime = Time.time;
	float fLerpLength = duration;
	float fCurrLerp = (Time.time - fStartTime) / fLerpLength;

		while( fCurrLerp <= 1) {
			fCurrLerp = (Time.time - fStartTime) / fLerpLength;
			if(nonGameBook) {
				// Each step lerps from the bar's current position rather than from a fixed start,
				// which gives an ease-out. At t = 0.5 the bar covers half of the distance still
				// left. Once t reaches 1, it lands on the target.
				bottomButtonsNonGame.transform.position = Vector3.Lerp(bottomButtonsNonGame.transform.position, bottomShowingPosition, fCurrLerp);
				bottomButtonsNonGame.BroadcastMessage("updateMe",SendMessageOptions.DontRequireReceiver);
			}
			else {
				topButtons.transform.position = Vector3.Lerp(topButtons.transform.position, topShowingPosition, fCurrLerp);
				topButtons.BroadcastMessage("updateMe",SendMessageOptions.DontRequireReceiver);
				bottomButtons.transform.position = Vector3.Lerp(bottomButtons.transform.position, bottomShowingPosition, fCurrLerp);
				bottomButtons.BroadcastMessage("updateMe",SendMessageOptions.DontRequireReceiver);
			}
			// The marker is sent to the bottom bar's absolute parking position, all three
			// coordinates, so it leaves as the bars arrive.
			pageMarker.transform.position = Vector3.Lerp(pageMarker.transform.position, bottomParkingPosition, fCurrLerp);
			yield return new WaitForSeconds(1/animFPS);	
		}
		areShowing = true;
	}
	
	IEnumerator doHide () {
	float fStartTime = Time.time;
	float fLerpLength = duration;
	float fCurrLerp = (Time.time - fStartTime) / fLerpLength;

		while( fCurrLerp <= 1) {
			fCurrLerp = (Time.time - fStartTime) / fLerpLength;
			if(nonGameBook) {
				bottomButtonsNonGame.transform.position = Vector3.Lerp(bottomButtonsNonGame.transform.position, bottomParkingPosition, fCurrLerp);
				bottomButtonsNonGame.BroadcastMessage("updateMe",SendMessageOptions.DontRequireReceiver);
			}
			else {
				topButtons.transform.position = Vector3.Lerp(topButtons.transform.position, topParkingPosition, fCurrLerp);
				topButtons.BroadcastMessage("updateMe",SendMessageOptions.DontRequireReceiver);
				bottomButtons.transform.position = Vector3.Lerp(bottomButtons.transform.position, bottomParkingPosition, fCurrLerp);
				bottomButtons.BroadcastMessage("updateMe",SendMessageOptions.DontRequireReceiver);	
			}
			// On hide, the marker comes back to the bottom bar's showing position.
			pageMarker.transform.position = Vector3.Lerp(pageMarker.transform.position, bottomShowingPosition, fCurrLerp);
			yield return new WaitForSeconds(1/animFPS);	
		}
		areShowing = false;
	}

}
