/*
 * Plays the book unattended by tapping on-screen objects tagged touchable. Each pass taps a
 * restart, cover or OK button at once if one exists; otherwise it picks a random active link and
 * taps that. The tap is a fake touch-down, and finishTouch lifts it 0.15 s later. finishTouch then
 * schedules the next pass after loopDelay, so the passes form a single chain of Invoke calls.
 */
using UnityEngine;
using System.Collections;

public class BBAutoPlayer : MonoBehaviour {

BBFakeTouchEvent myFakeTouch;
float loopDelay = 2.5f;
	
	// Use this for initialization
	void Start () {
		myFakeTouch = new BBFakeTouchEvent(gameObject);
		// Keeps this object alive across scene loads, so the play loop carries on past the end of
		// a scene.
		DontDestroyOnLoad(gameObject);
		PlayerPrefs.SetInt("BBQuickdiceOn", 1);
		Invoke("playLoop", 1.5f);
	}
	
void finishTouch()
{
	myFakeTouch.touchOff();
	Invoke("playLoop",loopDelay);
}
	
void playLoop()
{
	GameObject[] touchies = GameObject.FindGameObjectsWithTag("touchable");
	ArrayList validLinks = new ArrayList();
	foreach(GameObject touchy in touchies) {
	
		// These two names win over any link, and the pass ends as soon as one is found.
		if(touchy.name == "AutoPlay_Restart" || touchy.name == "Autoplay_bookCover")
		{
			myFakeTouch.doFakeTouch(touchy);
			loopDelay = 2.5f;
			Invoke("finishTouch", 0.15f);
			return;
		}
	
		if(touchy.name == "Autoplay_OneButtonOK")
		{
			myFakeTouch.doFakeTouch(touchy);
			loopDelay = 2.5f;
			Invoke("finishTouch", 0.15f);
			return;
		}
	
		if(touchy.name == "Autoplay_activeLink")
		{
			validLinks.Add(touchy);
		}
	}
	
	// With nothing to tap, e.g. between scenes, the scan is tried again after loopDelay. Random.Range
	// with int arguments excludes the upper bound, so the index is always valid.
	if(validLinks.Count == 0) {
		Invoke("playLoop",loopDelay);
		return;
	}
	int linkIndex = UnityEngine.Random.Range(0,validLinks.Count);
	GameObject validLink = validLinks[linkIndex] as GameObject;
	BBStoryLinkAction linkAction = (BBStoryLinkAction) validLink.GetComponent(typeof(BBStoryLinkAction));
	BBStoryLink link = linkAction.storyLink;
	// The check compares exact types, so a subclass of these link types takes a later branch.
	if(link.GetType() == typeof(BBRollLink)) {
		print("roll link");
		loopDelay = 2f;
	}
	else if (link.GetType() == typeof(BBTradeLink)) {
		print("trade link");
		loopDelay = 2f;
	}
	else if (link.sectionID == -1) {
		print("end link");
		loopDelay = 4.5f;
	}
	else {
		loopDelay = 1.5f;
	}
	myFakeTouch.doFakeTouch(validLink);
			Invoke("finishTouch", 0.15f);
	return;
}
}
