using UnityEngine;

public class bombbulldet : MonoBehaviour {
	
	// Use this for initialization
	
	float AraPosY;
	/// <summary>
	/// Keeps its start height, then detaches so the parent's movement no longer carries it.
	/// </summary>
	void Start () {
		
		AraPosY = transform.position.y;
		transform.parent = null;
		
		
	}

	// Update is called once per frame
	void Update () {
			
		// Flies forward at 30 units/s until it drops to y = 0; the lerped AraPosY is not used for
		// movement.
		if(transform.position.y > 0)
		{
			AraPosY = Mathf.Lerp(AraPosY, 0, Time.deltaTime*Random.Range(50,100));
			transform.Translate(transform.forward * Time.deltaTime * 30, Space.World);
		}
	}
	
	
	
	
}
