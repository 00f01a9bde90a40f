/*
 * Moves jamsuDo up and down on its local Y axis in a repeating cycle driven by flags and timers.
 * The cycle runs: sink, wait jamsuTime, rise, wait UpTime, then sink again. While it is sunk, its
 * collider, canon and waterSplash are switched off. Nothing in this code starts the cycle, so one
 * of the public flags must be set from outside.
 */
using UnityEngine;

public class jamsuhamGo : MonoBehaviour {
    public GameObject jamsuDo;
    public GameObject canon;
    public GameObject waterSplash;
    public float jamsuTime=5;
    public float UpTime=5;
    public float jamValue=-30;
    public float realValue;
    public bool jamUp;
    public bool jamDown;
    public bool countTimeflag;
    public bool countuptimefalg;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (jamsuDo != null)
        {
            if (jamDown == true)
            {
                jamsuDo.collider.enabled = false;
                canon.gameObject.SetActive(false);
                waterSplash.gameObject.SetActive(false);
                // The target is approached by a fraction deltaTime of the gap each frame, e.g. 0 +
                // (-30 - 0) * 0.02 = -0.6.
                realValue = Mathf.Lerp(realValue, jamValue, Time.deltaTime);
                // The Lerp only nears jamValue without reaching it, so sinking ends at the -19
                // threshold instead.
                if (realValue < -19)
                {
                    jamDown = false;
                    countTimeflag = true;
                }
               
            }
            if (countTimeflag == true)
            {
                jamsuTime = jamsuTime - Time.deltaTime;
                if (jamsuTime <0)
                {
                    jamsuTime = 5;
                    jamUp = true;
                    // countuptimefalg is set at the start of the rise, so UpTime already counts
                    // down while rising.
                    countuptimefalg = true;
                    countTimeflag = false;
                }
            }
            if (jamUp == true)
            {

                realValue = Mathf.Lerp(realValue, 10, Time.deltaTime);
                if (realValue > -1)
                {
                    jamsuDo.collider.enabled = true;
                    canon.gameObject.SetActive(true);
                    waterSplash.gameObject.SetActive(true);
                    jamUp = false;
                    countuptimefalg = true;
                }
            }
            if (countuptimefalg == true)
            {
                UpTime = UpTime - Time.deltaTime;
                if (UpTime < 0)
                {
                    // The first surfaced wait uses the starting UpTime, and every later one uses
                    // 20.
                    UpTime = 20;
                    jamDown = true;
                    countuptimefalg = false;
                }
            }
            // realValue is written every frame, so it alone sets the height.
            jamsuDo.gameObject.transform.localPosition = new Vector3(jamsuDo.gameObject.transform.localPosition.x, realValue, jamsuDo.gameObject.transform.localPosition.z);
        }
	}
}
