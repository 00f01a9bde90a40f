using UnityEngine;

public class swipejhaz : MonoBehaviour {
	/// <summary>
	/// The chosen ship: 0, 1 or 2.
	/// </summary>
	public static int jhazno;
}
