using UnityEngine;

/// <summary>
/// Holds the weapons' projectile prefabs and launches copies of them.
/// </summary>
public class WeaponController : MonoBehaviour {
	public GameObject[] WeaponLists;
	public int CurrentWeapon;

	public void LaunchWeapon (int index) {
		Instantiate(WeaponLists[index], transform.position, transform.rotation);
	}

	/// <summary>
	/// Steps to the next weapon, back to the first after the last.
	/// </summary>
	public void SwitchWeapon () {
		CurrentWeapon = (CurrentWeapon + 1) % WeaponLists.Length;
	}
}
