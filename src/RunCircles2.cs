/*
 * Moves a physics body around the waypoint array at constant speed, re-aiming it whenever it
 * enters a trigger.
 */
using UnityEngine;

public class RunCircles2: MonoBehaviour {
	public bool destroy;
	public float speedFactor;
	public GameObject[] waypoint;
	public float SpareValue;
	public int previousWaypoint;
	public int currentWaypoint;

	void Start() {
		destroy = false;
		previousWaypoint = 0;
		currentWaypoint = 0;
		transform.LookAt(waypoint[currentWaypoint].transform);
		rigidbody.velocity = transform.forward*speedFactor;
	}

	void Update() {
	     
	}
 
	void OnTriggerEnter(Collider col) {
		Debug.Log ("detecthogya");
		if(col.gameObject.CompareTag("Waypoint")) {
			Debug.Log("detect");
			// Waypoint hits advance the index, and after the last one it wraps to 0; with 3
			// waypoints the order is 0, 1, 2, 0.
			if(currentWaypoint < waypoint.Length-1) {
				previousWaypoint = currentWaypoint;
				currentWaypoint++;
			} else {
				if(destroy)
					Destroy(gameObject);
				previousWaypoint = waypoint.Length-1;
				currentWaypoint = 0;
			}
		}
		// Runs for every trigger, tagged or not, so the velocity is reset toward the current
		// target each time.
		transform.LookAt(waypoint[currentWaypoint].transform);
		rigidbody.velocity = transform.forward*speedFactor;
	}
}
