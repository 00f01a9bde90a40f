using UnityEngine;

/// <summary>
/// AI turret that turns toward the nearest tagged object and fires while roughly facing it.
/// </summary>
public class AILook : MonoBehaviour {
	
	public string[] TargetTag = new string[]{"Enemy"};
	
	private int indexWeapon;
	private GameObject target;
	private WeaponController weapon;
	private float timeAIattack;
	
	// Use this for initialization
	void Start () {
		weapon = GetComponent<WeaponController>();
	}
	
	// Update is called once per frame
	void Update () {
		// if have a target
		if(target){
			Quaternion lookAt = Quaternion.LookRotation((target.transform.position-transform.position));
			// Turns about 3x deltaTime of the remaining angle each frame, so the turn eases in
			// instead of snapping.
			transform.rotation = Quaternion.Lerp(transform.rotation,lookAt,Time.deltaTime*3);
			// calculator dot product target to front
			Vector3 direction = (target.transform.position-transform.position).normalized;
			float dot = Vector3.Dot(direction, transform.forward);
			// if face to target > launch weapon
			if(dot>0.9f && weapon){
				weapon.LaunchWeapon(indexWeapon);
			}
			// if timeout > reset target
			if(Time.time > timeAIattack + 3){
				target = null;
			}
		}else{
			// find target
			// Starts from int.MaxValue as a float so the first candidate always wins; the nearest
			// object of all the tags is kept.
			float mindistance = int.MaxValue;
			for(int i = 0; i < TargetTag.Length; i++){
				if(GameObject.FindGameObjectsWithTag(TargetTag[i]).Length > 0){
					GameObject[] targets = GameObject.FindGameObjectsWithTag(TargetTag[i]);
					for(int j =0; j < targets.Length; j++){
						float distance = Vector3.Distance(targets[j].transform.position, transform.position);
						if(mindistance > distance){
							mindistance = distance;
							target = targets[j];
							if(weapon){
								indexWeapon = Random.Range(0, weapon.WeaponLists.Length);
							}
							timeAIattack = Time.time;
						}
					}
				}
			}
		}
	}
}
