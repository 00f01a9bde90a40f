using UnityEngine;

public class PlayerController : MonoBehaviour {
	private FlightSystem flight;
	public bool Active = true;
	
	// Use this for initialization
	void Start () {
		flight = GetComponent<FlightSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		// Active is cleared while paused or on success, which stops keyboard input.
		if (!flight || !Active) return;

		// W accelerates on every frame it is held. R switches weapon once per press.
		if (Input.GetKey(KeyCode.W))
			flight.SpeedUp();
		
		if (Input.GetKeyDown(KeyCode.R))
			flight.WeaponControl.SwitchWeapon();
	}
}
