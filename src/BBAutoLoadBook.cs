/*
 * After loadDelay seconds from Start, sends setBookToLoad to this object's components and ignores
 * the case where none has that method.
 */
using UnityEngine;

public class BBAutoLoadBook : MonoBehaviour {
public float loadDelay = .5f;
	// Use this for initialization
	void Start () {
		Invoke("doIt",loadDelay);
	}
	void doIt () {
		gameObject.SendMessage("setBookToLoad", SendMessageOptions.DontRequireReceiver);
	}
}
