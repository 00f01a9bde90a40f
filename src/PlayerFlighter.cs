using UnityEngine;
using UnityEngine.UI;

public class PlayerFlighter : MonoBehaviour {
	public WeaponController WeaponControl;
	public float playerHP = 100.0f;
	public DamageManager damageMG;
	public Slider HPslider;
	
	// Use this for initialization
	void Start () {
		// Sets max HP from jhazno: 0 gives 100, 1 gives 120, 2 gives 150. Any other value keeps
		// the serialized playerHP.
		if (swipejhaz.jhazno == 0)
		{
			playerHP = 100;
		}
		
		else if (swipejhaz.jhazno == 1)
		{
			playerHP = 120;
		}
		
		else if (swipejhaz.jhazno == 2)
		{
			playerHP = 150;
		}
		damageMG = gameObject.GetComponent<DamageManager>();
		damageMG.HP = playerHP;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// hp is the current HP. The slider shows the fraction left, for example 60 of 120 gives 0.5.
	/// </summary>
	public void HPchange(float hp)
	{
		HPslider.value = hp/playerHP;
	}
}
