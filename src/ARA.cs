/*
 * Moves the object forward in world space at 30 units per second until its height reaches 2. From
 * then on it stays at height 2 with gravity off and AraWater shown, its pitch is held level, and
 * it moves much faster.
 */
using UnityEngine;

public class ARA : MonoBehaviour {
	
	// Use this for initialization
	float AraPosY;
	bool bulletflag=true;
	public GameObject AraWater;
	void Start () {
		
		AraPosY = transform.position.y;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	
			if(transform.position.y > 2)
			{
				transform.Translate(transform.forward * Time.deltaTime * 30, Space.World);
			}
			else
			{
			    rigidbody.useGravity =false;
				AraWater.gameObject.SetActive(true);
				transform.position = new Vector3(transform.position.x, 2, transform.position.z);
				// A FlightSystem.speedmultiplier of exactly 4 gives 600 units per second; any
				// other value gives 230.
				if(FlightSystem.speedmultiplier == 4)
				{
					transform.Translate(transform.forward * Time.deltaTime * 600, Space.World);

				}
				else
				{
					transform.Translate(transform.forward * Time.deltaTime * 230, Space.World);
				}
				transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
			

			}
		
	}

	
	
	
	
}
