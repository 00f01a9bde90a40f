/*
 * Links a player object to its required components: Awake caches the Indicator and
 * PlayerController, and Start hands the Indicator's cockpit camera, when set, to the scene's
 * FlightView.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerDead))]
[RequireComponent(typeof(PlayerController))]
[RequireComponent(typeof(Indicator))]
[RequireComponent(typeof(RadarSystem))]

public class PlayerManager : MonoBehaviour {

	[HideInInspector]
	public PlayerController PlayerControl;
	[HideInInspector]
	public Indicator Indicate;
	
	void Awake()
	{
		Indicate = GetComponent<Indicator>();
		PlayerControl = GetComponent<PlayerController>();
	}

	void Start()
	{
		FlightView Flview = (FlightView)FindObjectOfType(typeof(FlightView));
		if (Indicate.CockpitCamera)
			Flview.AddCamera(Indicate.CockpitCamera);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
