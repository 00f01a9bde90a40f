using UnityEngine;

/// <summary>
/// Takes hits off HP; at 0 the Effect is left where the object was and the object is removed.
/// </summary>
public class DamageManager : MonoBehaviour {
	public GameObject Effect;
	public float HP = 100;

	public void ApplyDamage (float damage) {
		HP -= damage;
		PlayerFlighter flighter = GetComponent<PlayerFlighter>();
		if (flighter) {
			flighter.HPchange(HP);
			// hitShow plays the hit effect.
			GlovalScripts.brokenflag = true;
		}
		if (HP <= 0) {
			if (Effect)
				Instantiate(Effect, transform.position, transform.rotation);
			// OtherScripts counts one kill.
			if (gameObject.tag == "Enemy")
				GlovalScripts.enemyKilledFlag = true;
			Destroy(gameObject);
		}
	}
}
