using UnityEngine;

/// <summary>
/// The warning panel shown as a run begins. General runs the water panel, the surroundings and the
/// GUI camera only once it is dismissed.
/// </summary>
public class WarningPanel : MonoBehaviour {

	public static bool start;

	void Start () {

		// Statics outlive a scene load, so each run begins with the panel up.
		start = false;
	
	}

	public void OkButton () {

		gameObject.SetActive (false);
		start = true;

	}
}
