using UnityEngine;

/// <summary>
/// Has no behaviour; the object stays in every build.
/// </summary>
public class BBDestroyIfDesktop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
}
