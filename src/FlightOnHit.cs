using UnityEngine;

public class FlightOnHit : MonoBehaviour {
	/// <summary>
	/// Crash camera prefab, named hitcam, so its copy is "hitcam(Clone)".
	/// </summary>
	public GameObject hitcam;

	/// <summary>
	/// The plane crashes: the crash camera appears where it is and the game ends.
	/// </summary>
	public void hitflight () {
		Instantiate(hitcam, transform.position, transform.rotation);
		GameManager gmanager = (GameManager)FindObjectOfType(typeof(GameManager));
		gmanager.GameOver();
	}
}
