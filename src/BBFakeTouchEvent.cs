/*
 * A reusable synthetic touch. doFakeTouch aims it at an object and delivers a Began event through
 * singleTouch. touchOff then delivers an Ended event to that same object, so the two are called in
 * that order as a pair.
 */
using UnityEngine;

public class BBFakeTouchEvent : BBTouchEvent {
	public BBFakeTouchEvent(GameObject target) {
		touchID = 10001;
		touchedObject = target;
		phase = TouchPhase.Began;
		touchIndex = 0;
	}
	public void doFakeTouch(GameObject target) {
		touchedObject = target;
		phase = TouchPhase.Began;
		if(touchedObject != null) {
			touchedObject.SendMessage("singleTouch", this, SendMessageOptions.DontRequireReceiver);
		}
	}
	public void touchOff() {
		phase = TouchPhase.Ended;
		if(touchedObject != null) {
			touchedObject.SendMessage("singleTouch", this, SendMessageOptions.DontRequireReceiver);
		}
	}
}
