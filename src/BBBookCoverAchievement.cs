/*
 * On Start, grants the image achievement whose ID is stored under the config key
 * coverAchievementID.
 */
using UnityEngine;

public class BBBookCoverAchievement : MonoBehaviour {
	// Use this for initialization
	void Start () {
		string theID = BBConfigManager.instance.stringForKey("coverAchievementID");
		BBAchievementController.instance.gainImageAchievementWithID(theID);
	}
}
