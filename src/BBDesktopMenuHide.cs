/*
 * Shows or hides a menu by switching this object's camera and its parent's whole hierarchy
 * together. BBPopupDidClose always shows it again.
 */
using UnityEngine;

public class BBDesktopMenuHide : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		BBNotificationServer.instance.addObserver(gameObject, "BBPopupDidClose");
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void BBPopupDidClose () {
		gameObject.camera.enabled = true;
		transform.parent.gameObject.SetActiveRecursively(true);
	}
	
	public void toggleVisible()
	{
		gameObject.camera.enabled = !gameObject.camera.enabled;
		transform.parent.gameObject.SetActiveRecursively(gameObject.camera.enabled);
		// Deactivating the parent also deactivates this child, so this line turns it back on while
		// its camera stays off.
		gameObject.active = true;
	}
}
