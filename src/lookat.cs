using UnityEngine;

public class lookat : MonoBehaviour {
    public Vector3 lookatpos;
	// Use this for initialization
	void Start () 
    {
        // Faces the point once at spawn, and the object is destroyed after 3 seconds.
        transform.LookAt(lookatpos);
        Destroy(gameObject, 3);
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
