using UnityEngine;

public class planeoff : MonoBehaviour {
	/// <summary>
	/// Set once the escorted plane has reached the ending camera.
	/// </summary>
	public static bool planelanded;

	// Use this for initialization
	void Start () {
		planelanded = false;
	}
}
