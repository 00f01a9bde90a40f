using UnityEngine;

public class Enemyshipdown : MonoBehaviour {
	
	// Use this for initialization
	
	float angle;
	float tiltSpeed;
	public GameObject pat1;
	public GameObject pat2;
	/// <summary>
	/// Detached so the sinking hull no longer follows its parent, and removed after 20 s.
	/// </summary>
	void Start () {
		
		
		transform.parent = null;
		
		Destroy(gameObject, 20);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// tiltSpeed starts at 0 and eases toward 0.1, so the tilt starts slowly and then speeds up
		// toward 45 degrees.
		tiltSpeed = Mathf.Lerp(tiltSpeed, 0.1f, Time.deltaTime);
		
		angle = Mathf.Lerp(angle, 45, Time.deltaTime * tiltSpeed);
		
		// Past 20 degrees physics takes over and the second effect appears; past 5 degrees the
		// first one appears.
		if(angle > 20)
		{
			rigidbody.isKinematic = false;
			pat2.gameObject.SetActive(true); 
		}
	
		if(angle > 5)
		{
			pat1.gameObject.SetActive(true);
		}
		
		transform.eulerAngles = new Vector3(angle, transform.eulerAngles.y, transform.eulerAngles.z);
	
		
	}
	
	
	
	
}
