using UnityEngine;

public class hit : MonoBehaviour
{

	
	// Use this for initialization
	void Start ()
    {
	 	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Found by name on every hit, so renaming "Jet Plane" breaks damage.
            GameObject.Find("Jet Plane").GetComponent<FlightOnHit>().hitflight();
            Debug.Log("hitScript");
        }

    }
}
