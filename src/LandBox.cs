using UnityEngine;

public class LandBox : MonoBehaviour {

	// Use this for initialization

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// A player entering at a SpeedSlider value above 0.5 crashes through hitflight. Otherwise the
	/// landing is flagged, and is the level's success. Both "SpeedSlider" and "Jet Plane" must exist in the scene.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			if(GameObject.Find("SpeedSlider").GetComponent<UnityEngine.UI.Slider>().value>0.5f)
			{
				GameObject.Find ("Jet Plane").GetComponent<FlightOnHit>().hitflight();
				Debug.Log("Working");
			}else{
				GlovalScripts.landingBoxFlag=true;
				GlovalScripts.Levelsuccesflag=true;
				Debug.Log(GlovalScripts.landingBoxFlag);	
			}
		}
		
	}
}
