using UnityEngine;

/// <summary>
/// Flies the object forward at Speed; SpeedUp raises it a step at a time up to SpeedMax.
/// </summary>
public class FlightSystem : MonoBehaviour {
	public static float speedmultiplier;
	public float Speed = 50;
	public float SpeedMax = 100;
	public float SpeedPush = 1;
	public bool changFlag;
	[HideInInspector]
	public WeaponController WeaponControl;

	// Use this for initialization
	void Start () {
		WeaponControl = GetComponent<WeaponController>();
	}

	// Update is called once per frame
	void Update () {
		transform.Translate(transform.forward * Time.deltaTime * Speed, Space.World);
	}

	public void SpeedUp () {
		Speed += SpeedPush;
		if (Speed > SpeedMax)
			Speed = SpeedMax;
	}
}
