using UnityEngine;

public class PocBalScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// One-time random impulse, always upward (1000 to 3499) with sideways spread of up to
		// ±1000 on x and z.
		rigidbody.AddForce(new Vector3(Random.Range(-1000, 1000), Random.Range(1000, 3500 ), Random.Range(-1000, 1000)));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
