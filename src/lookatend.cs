using UnityEngine;
using System.Collections;

public class lookatend : MonoBehaviour
{
   
    public GameObject plane;
    public GameObject planedead;
    public GameObject tyre;
    public OtherScripts count;
    bool cameraShown;
    
    
    // Use this for initialization
    void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (plane != null)
        {
            transform.LookAt(plane.transform.position);
            // This is checked every frame while in range, so these branches repeat every frame;
            // the camera is shown once.
            if (Vector3.Distance(transform.position, plane.transform.position) < 200)
            {
                // With targets left, the plane gets the dead effect and is flagged as landed.
                if (count.LevelTargetCount != 0)
                {
                    plane.GetComponent<DamageManager>().Effect = planedead;
                    planeoff.planelanded = true;
                }
                if (count.LevelTargetCount == 0)
                {
                    // With all targets cleared, the flight and damage scripts are removed by type
                    // name, and the plane is flagged as landed with the level successful.
                    Destroy(plane.GetComponent("FlightSystem"));
                    Destroy(plane.GetComponent("FlightOnHit"));
                    Destroy(plane.GetComponent("DamageManager"));
                    Destroy(plane.GetComponent("enemyflighter"));
                    planeoff.planelanded = true;
                    count.levelsSuccesfalg = true;
                }
                tyre.SetActive(true);

                // Shows this camera only when no hit camera instance exists.
                if (GameObject.Find("hitcam(Clone)") == null && !cameraShown)
                {
                    cameraShown = true;
                    gameObject.GetComponent<Camera>().enabled = true;
                    StartCoroutine(cameraoff());
                }
            }
        }  
	}
    public IEnumerator cameraoff()
    {
        yield return new WaitForSeconds(6);
        gameObject.GetComponent<Camera>().enabled = false;
    }
}
