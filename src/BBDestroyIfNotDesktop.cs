/*
 * On Start, asks this object and its children to delete their sprites, then destroys the object.
 */
using UnityEngine;

public class BBDestroyIfNotDesktop : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.BroadcastMessage("deleteSprite", SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}
}
