/*
 * Runs a timed on-screen crash effect. Update consumes the shared GlovalScripts.brokenflag into
 * showflag, and from then on tints the DesaturateEffect and shakes Mcamera every frame. OnGUI
 * draws explosion textures from boom and runs the countdown that clears both flags. Both methods
 * need des to be found in Start first, and boom needs at least eight entries, because indices 4 to
 * 7 are used.
 */
using UnityEngine;

public class hitShow : MonoBehaviour {
    public Texture2D[] boom;
    public Texture2D[] broken;
    public GameObject Mcamera;
    public bool showflag;
    public bool boomflag;
    public float boomtime=10;
    private DesaturateEffect des;
    public bool redFlag;
	// Use this for initialization
	void Start ()
    {
        // The effect is looked up once and kept; Update and OnGUI use it without checking for
        // null.
        des = (DesaturateEffect)FindObjectOfType(typeof(DesaturateEffect));
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (GlovalScripts.brokenflag == true)
        {
            showflag = true;
            // Clearing the shared flag at once means each raise starts one sequence, not one per
            // frame.
            GlovalScripts.brokenflag = false;
        }
        if (showflag == true)
        {
            // The Lerp result does not feed back, so the value stays just under 0.2, e.g. 0.2 + (0
            // - 0.2) * 0.02 = 0.196 at deltaTime 0.02.
            des.rampOffsetR = Mathf.Lerp(0.2f, 0, Time.deltaTime);
            // Integer arguments make Random.Range return a whole roll angle from -3 to 2, since
            // the upper bound is excluded.
            Mcamera.transform.localEulerAngles = new Vector3(Mcamera.transform.localEulerAngles.x, Mcamera.transform.localEulerAngles.y, Random.Range(-3, 3));
            
        }
	}

    void OnGUI()
    {
        if (showflag == true)
        {
            // boomflag keeps the countdown below running once the sequence has started.
            boomflag = true;
            // Each icon is a square Screen.width / 15 wide, e.g. 128 pixels at a width of 1920.
            Rect positionAndSize = new Rect(Screen.width * 0.4f, Screen.height * 0.65f, Screen.width / 15f, Screen.width / 15f);
            GUI.DrawTexture(positionAndSize, boom[4]);
        }
        if (boomflag == true)
        {
            // OnGUI runs once per GUI event, often several times a frame, so this counter falls
            // only on the repaint.
            if (Event.current.type == EventType.Repaint)
                boomtime = boomtime - Time.deltaTime;
            // The thresholds are checked separately, so the icons add up: below 9.2 every earlier
            // group is still drawn.
            if(boomtime<9.8f)
            {
                Rect position = new Rect(Screen.width * 0.3f, Screen.height * 0.3f, Screen.width / 15f, Screen.width / 15f);
                GUI.DrawTexture(position, boom[5]);
            }
            if (boomtime < 9.6f)
            {
                Rect position3 = new Rect(Screen.width * 0.7f, Screen.height * 0.8f, Screen.width / 15f, Screen.width / 15f);
                GUI.DrawTexture(position3, boom[6]);

                Rect position4 = new Rect(Screen.width * 0.8f, Screen.height * 0.9f, Screen.width / 15f, Screen.width / 15f);
                GUI.DrawTexture(position4, boom[7]);
            }
            if (boomtime < 9.5f)
            {
                Rect position3 = new Rect(Screen.width * 0.5f, Screen.height * 0.27f, Screen.width / 15f, Screen.width / 15f);
                GUI.DrawTexture(position3, boom[7]);

                Rect position5 = new Rect(Screen.width * 0.35f, Screen.height * 0.47f, Screen.width / 15f, Screen.width / 15f);
                GUI.DrawTexture(position5, boom[6]);

                Rect position6 = new Rect(Screen.width * 0.7f, Screen.height * 0.37f, Screen.width / 15f, Screen.width / 15f);
                GUI.DrawTexture(position6, boom[5]);

                Rect position7 = new Rect(Screen.width * 0.5f, Screen.height * 0.67f, Screen.width / 15f, Screen.width / 15f);
                GUI.DrawTexture(position7, boom[7]);

            }
            if (boomtime < 9.2f)
            {
                Rect position7 = new Rect(Screen.width * 0.5f, Screen.height * 0.6f, Screen.width / 15f, Screen.width / 15f);
                GUI.DrawTexture(position7, boom[7]);
            }
            // After about ten seconds the timer, both flags and the tint are reset, so the next
            // brokenflag can replay the effect.
            if (boomtime < 0)
            {
                boomtime = 10;
                boomflag = false;
                showflag = false;
                des.rampOffsetR = 0;
            }
        }
    }


}
