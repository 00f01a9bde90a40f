/*
 * Runs the in-level HUD and game-state screens of a flight game. Start resets shared static flags
 * in GlovalScripts and finds scene objects. Update then polls every frame: it shows or hides
 * panels, runs a countdown on levels 2 and 3, and acts on Mode and on
 * GlovalScripts.Levelsuccesflag by freezing time and showing the matching panel. Button handlers
 * change Mode, the time scale and the saved "Level" progress, and they load scenes. An ad is shown
 * through Unity Ads once per success, polling until one is ready.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameUI : MonoBehaviour {
	
	public GameObject SoundGameOJ;
	public GameObject SoundGameOJ1;
	public UILabel timeUILabel;
	private bool levelPlus;
	private modernID moderId;
	public GameObject uiLabel;
	/// <summary>
	/// Compared in Update against a per-level target; reaching it clears GlovalScripts.autoFalg.
	/// </summary>
	public int levelAirPlaneCount;

	public UISprite FireButton1;
	public UISprite FireButton2;
	public UISprite FireButton3;
	public UISprite FireButton4;
	public UISprite playerfly;
	
	public GameObject cMainCamera;
	public GameObject MobileCamera;
	
	public bool aoudioflag1=true;
	public bool aoudioflag2;
	public bool stopsoundflag;
	private AudioSource audio1;
	private TasharenWater tarwater;
	private Indicator indicator;
	private FlightSystem flsystem;
	private PlayerController play;
	public GUISkin skin;
	public Texture2D Logo ;

	public int Mode;
	//0:default 1:dead 2:suspend
	
	public AudioClip[] SoundGun;

	//Level Parameters
	public bool timeGuyFlag=true;
	/// <summary>
	/// Countdown in seconds, only decremented by ElapsedTime on levels 2 and 3; 300 shows as
	/// 05:00:00.
	/// </summary>
	private float levelTime=300.0f;
	
	//UI obje
	public GameObject Pause_Panel; 
	public GameObject Dead_Panel; 
	public GameObject Succes_Panel; 
	public GameObject Every_Panel;
	public GameObject Speed_Panel;
	public GameObject loadingimage;
	public bool addstrue;

	/// <summary>
	/// Static, so the joystick mode is shared by every GameUI and survives scene loads; Start sets
	/// it back to 0.
	/// </summary>
	public static int screenmod;
	public GameObject joystick;
	public GameObject plane;
	public GameObject loading;

     [SerializeField]
     private string gameID="YOUR_UNITY_ADS_GAME_ID";

	void Awake ()
	{
		// The SDK is initialized once; later scene loads find it already initialized and skip the
		// call. The second argument is the test-mode flag.
		if (!UnityEngine.Advertisements.Advertisement.isInitialized)
  		  UnityEngine.Advertisements.Advertisement.Initialize (gameID, false);
	}
	public void ShowAd (string zone = "")
	{
		// Shows at once when an ad is ready; otherwise falls back to polling through callUnityAds.
		if (UnityEngine.Advertisements.Advertisement.isReady ())
		UnityEngine.Advertisements.Advertisement.Show ();
		else
			StartInvokeRepeatingUnity();
	}
	
	public void StartInvokeRepeatingUnity()
	{
		// Polls every second, first after 0.1 s, until callUnityAds finds an ad ready.
		InvokeRepeating("callUnityAds", 0.1f, 1f);
	}
	
	public void callUnityAds()
	{
		print("Unity Invoke Repeating");
		if (UnityEngine.Advertisements.Advertisement.isReady ())
		{ 
			UnityEngine.Advertisements.Advertisement.Show ();
			// Cancelling right after Show stops the polling, so one ad is shown per polling cycle.
			CancelInvoke("callUnityAds");
		}
	}



	// Use this for initialization
	void Start () {
			SelteMex.MelrovikAds.logScreen (Application.loadedLevelName);
		screenmod = 0;
		addstrue = false;

		// Static fields keep their values across scene loads, so each flag is reset here before
		// the level starts.
		GlovalScripts.timebombflag = false;
		GlovalScripts.inShowFlag = true;
		timeGuyFlag=true;
       GlovalScripts.weelOpenflag=true;
		levelAirPlaneCount = 0;
		GlovalScripts.autoFalg=true;
		GlovalScripts.changGGFlag=false;
		GlovalScripts.weapOkLocked = false;
		GlovalScripts.focusShowflag=false;
		//Level Manager
		GlovalScripts.Levelsuccesflag = false;
		GlovalScripts.LanddingSuccesFlag = false;
		GlovalScripts.landdingfindFlag = false;
		
		// Indicator and modernID are used below without null checks, so the scene must contain
		// both; play and flsystem are checked before use.
		tarwater = (TasharenWater)FindObjectOfType (typeof(TasharenWater));
		
		play = (PlayerController)FindObjectOfType (typeof(PlayerController));
		flsystem = (FlightSystem)FindObjectOfType (typeof(FlightSystem));
		indicator = (Indicator)FindObjectOfType (typeof(Indicator));
		moderId= (modernID)FindObjectOfType(typeof(modernID));


		indicator.IndiCatDontShowFlag=true;
		Mode = 0;
		// Undoes a time scale of 0 left by a pause, death or success screen in an earlier scene.
		Time.timeScale = 1;
		Pause_Panel.SetActive(false);
		
		
		// AudioListener.pause mirrors the saved sound setting, so a muted player stays muted.
		if(GlovalScripts.soundBool)
		{
			AudioListener.pause=false;	
		}else{
			AudioListener.pause=true;	
		}
	}
	
	
	IEnumerator addshow()
	{
		// WaitForSeconds counts scaled game time, so this waits one second of game time before
		// showing the ad.
		yield return new WaitForSeconds(1);
		ShowAd ();
	}
	
	
	void ElapsedTime()
	{
		
		// Called once per frame from Update, so subtracting deltaTime counts down in game seconds.
		levelTime -= Time.deltaTime;
	
		if(levelTime<10.0f)
		{
			SoundGameOJ.gameObject.SetActive(true);
			// Below 4 s both branches run in the same call, so SoundGameOJ ends up inactive and
			// only SoundGameOJ1 stays active.
			if(levelTime<4.0f)
			{
				SoundGameOJ.gameObject.SetActive(false);
				SoundGameOJ1.gameObject.SetActive(true);
			}
		}
		
		
		if(levelTime<0.0f)
		{
			// From now on this runs every frame and clamps again to 0, so both sounds stay off,
			// the flag stays set and the label keeps showing 00:00:00.
			levelTime = 0;
			SoundGameOJ.gameObject.SetActive(false);
			SoundGameOJ1.gameObject.SetActive(false);
			GlovalScripts.timebombflag=true;
		}
		timeUILabel.text = GetTimeString(levelTime);
	}
	
	
	string GetTimeString(float sec)
	{
		string timeString = "00:00:00";

		// Example: sec = 75.25 gives minute 1, second 15 and 25 hundredths, formatted as 01:15:25;
		// the last field is hundredths, not milliseconds.
		int minute = (int)sec / 60;
		int second = (int)sec - minute * 60;
		int miSecond = (int)((sec - (int)sec) * 100.0f);

		string sStr = miSecond.ToString();
		if (miSecond < 10)
			sStr = "0" + miSecond.ToString();
		string ssStr = second.ToString();
		if (second < 10)
			ssStr = "0" + second.ToString();
		string msStr = minute.ToString();
		if (minute < 10)
			msStr = "0" + minute.ToString();
		
		timeString = msStr + ":" + ssStr + ":" + sStr;

		return timeString;
	}

	public void changescreen()
	{
		// Toggles between 0 (joystick hidden, fixed stick) and 1 (joystick shown, dynamic stick);
		// any other value changes nothing. The joystick needs a TouchController with a stick named
		// "STICK".
		if (screenmod == 0) {
			screenmod=1;
			joystick.SetActive(true);
			joystick.GetComponent<TouchController>().GetStick("STICK").dynamicMode=true ;
		}
		else if (screenmod == 1) {
			screenmod=0;
			joystick.SetActive(false);
			joystick.GetComponent<TouchController>().GetStick("STICK").dynamicMode=false;
		
			
		}
	}


	
	void Update ()
	{
		// The HUD hides while a "hitcam(Clone)" exists, the "endingcamera" camera is enabled, or
		// the success or pause panel is open. An object named "endingcamera" must exist. The HUD
		// shows again only when the indicator flag is set and Mode is not 2.
		if (GameObject.Find ("hitcam(Clone)") != null || GameObject.Find ("endingcamera").GetComponent<Camera> ().enabled || Succes_Panel.activeSelf || Pause_Panel.activeSelf) {
						Every_Panel.gameObject.SetActive (false);
			if(plane != null)
			plane.SetActive(false);
					} else if ((GameObject.Find ("hitcam(Clone)") == null || !GameObject.Find ("endingcamera").GetComponent<Camera> ().enabled) && indicator.IndiCatDontShowFlag) {
						if (Mode != 2) {
							Every_Panel.gameObject.SetActive (true);
				if(plane != null)
					plane.SetActive(true);
							}
					}


		if (GlovalScripts.Gv_LevelNum == 2 || GlovalScripts.Gv_LevelNum == 3) {
			ElapsedTime();
		}

		// Targets: level 0 needs 1 plane, levels 1 to 3 need 2, and level 4 needs 5; other levels
		// never clear autoFalg here.
		if (GlovalScripts.Gv_LevelNum == 0) {
			if (levelAirPlaneCount == 1) {
				GlovalScripts.autoFalg = false;
			}
				}
		else if (GlovalScripts.Gv_LevelNum == 1) {
			if (levelAirPlaneCount == 2) {
				GlovalScripts.autoFalg = false;
			}
				}
		else if (GlovalScripts.Gv_LevelNum == 2) {
			if (levelAirPlaneCount == 2) {
				GlovalScripts.autoFalg = false;
			}
		}
		else if (GlovalScripts.Gv_LevelNum == 3) {
			if (levelAirPlaneCount == 2) {
				GlovalScripts.autoFalg = false;
			}
		}
		else if (GlovalScripts.Gv_LevelNum == 4) {
			if (levelAirPlaneCount == 5) {
				GlovalScripts.autoFalg = false;
			}
		}

		if (Mode == 2) {
			GlovalScripts.focusShowflag = true;
		} else {
			GlovalScripts.focusShowflag = false;
		}
		// This branch repeats every frame while changFlag holds; addstrue makes the ad coroutine
		// start only once per scene run.
		if (flsystem != null && flsystem.changFlag) {
						Every_Panel.gameObject.SetActive (false);
						Speed_Panel.gameObject.SetActive (false);
						indicator.IndiCatDontShowFlag = false;
						moderId.CrossHairShowFalg=false;
						Succes_Panel.gameObject.SetActive (true);
						if (!addstrue) {
								StartCoroutine (addshow ());
								addstrue = true;
						}

						if (GameObject.Find ("Jet Plane") != null) {
								GameObject.Find ("Jet Plane").GetComponent<RadarSystem> ().enabled = false;
						}
						
						GlovalScripts.focusShowflag = true;
				} 
	

		// Mode 2 means paused. Audio is paused only when sound is on, so Resume does not unpause
		// audio the player muted.
		if (Mode == 2)
		 {
				moderId .CrossHairShowFalg = false;
				indicator.IndiCatDontShowFlag = false;
				Pause_Panel.SetActive (true);
				GlovalScripts.inShowFlag = false;
				uiLabel.gameObject.SetActive (false);
				if (GlovalScripts.soundBool) {
				
						AudioListener.pause = true;
				}
				if (play) {
						play.Active = false;
				}
				Screen.lockCursor = false;
				Time.timeScale = 0;
		} else if (Mode == 1) {
			
						// Death hides every gameplay panel and shows Dead_Panel. Time freezes only
						// when OtherScripts.tscale is set, and the view switches from cMainCamera
						// to MobileCamera.
						Pause_Panel.gameObject.SetActive (false);
						Every_Panel.gameObject.SetActive (false);
						Speed_Panel.gameObject.SetActive (false);
						Dead_Panel.gameObject.SetActive (true);
						if (OtherScripts.tscale)
								Time.timeScale = 0;
						Succes_Panel.gameObject.SetActive (false);
						GlovalScripts.inShowFlag = false;
						uiLabel.gameObject.SetActive (false);
						
						if (cMainCamera.transform != null) {
								cMainCamera.gameObject.SetActive (false);
						}
						
						MobileCamera.gameObject.SetActive (true);
						
						GlovalScripts.focusShowflag = true;
						
						if (GlovalScripts.Gv_LevelNum == 2 || GlovalScripts.Gv_LevelNum == 3) {
								timeGuyFlag = false;
						}
				}
		
			
			// Runs after the Mode checks every frame while the flag is set, so a success overrides
			// the panels those branches set.
			if(GlovalScripts.Levelsuccesflag)
			{
				uiLabel.gameObject.SetActive(false);
				if(play)
					play.Active=false;
			
				Screen.lockCursor = false;
				Time.timeScale = 0;
				
				Every_Panel.gameObject.SetActive(false);
				Speed_Panel.gameObject.SetActive(false);
				moderId.IndiCatDontShowFlag = false;
				moderId.CrossHairShowFalg = false;
				GlovalScripts.inShowFlag = false;
				Succes_Panel.gameObject.SetActive(true);
				
				if(GlovalScripts.soundBool)
				{
					AudioListener.pause=true;	
				}
						
						GlovalScripts.focusShowflag = true;
				if (GlovalScripts.Gv_LevelNum == 2 || GlovalScripts.Gv_LevelNum == 3) {
								timeGuyFlag = false;
				}
				
			}

	}
	/// <summary>
	/// Reverses StopFunc and the Mode 2 branch of Update: radar, audio (only when sound is on),
	/// indicator, crosshair and HUD come back, and time resumes.
	/// </summary>
	public void Resume_Button()
	{
		if (GameObject.Find ("Jet Plane") != null) {
			GameObject.Find ("Jet Plane").GetComponent<RadarSystem> ().enabled = true;
			
				
				}
		if (GlovalScripts.soundBool) {
						AudioListener.pause = false;
				}
		
		uiLabel.gameObject.SetActive (true);

		indicator.IndiCatDontShowFlag = true;
		GlovalScripts.inShowFlag = true;
		
		Mode = 0;
		Time.timeScale = 1;
		Pause_Panel.SetActive(false);
		if (play) {
			play.Active = true;
		}
		
		moderId.CrossHairShowFalg = true;
		Every_Panel.gameObject.SetActive(true);
		Speed_Panel.gameObject.SetActive(true);
	}
	/// <summary>
	/// On success the level moves up by one. From 4 it goes to 5, then is clamped back to 4 while
	/// "Level" is saved as 6; 9 stays 9.
	/// </summary>
	public void Succes_Main_Button()
	{
		loading.SetActive (true);
		// Progress advances only when a FlightSystem was found and the level was won; otherwise
		// this just returns to scene 0.
		if (flsystem != null&&GlovalScripts.Levelsuccesflag) {
			if (GlovalScripts.Gv_LevelNum == 0) {
					GlovalScripts.Gv_LevelNum = 1;
					PlayerPrefs.SetInt ("Level", 1);
			} else if (GlovalScripts.Gv_LevelNum == 1) {
					GlovalScripts.Gv_LevelNum = 2;
					PlayerPrefs.SetInt ("Level", 2);
			} else if (GlovalScripts.Gv_LevelNum == 2) {
					GlovalScripts.Gv_LevelNum = 3;
					PlayerPrefs.SetInt ("Level", 3);
			} else if (GlovalScripts.Gv_LevelNum == 3) {
					GlovalScripts.Gv_LevelNum = 4;
					PlayerPrefs.SetInt ("Level", 4);
			} else if (GlovalScripts.Gv_LevelNum == 4) {
					GlovalScripts.Gv_LevelNum = 5;
					PlayerPrefs.SetInt ("Level", 5);
			} else if (GlovalScripts.Gv_LevelNum < 9) {
					GlovalScripts.Gv_LevelNum++;
					PlayerPrefs.SetInt ("Level", GlovalScripts.Gv_LevelNum);
			}
			if (GlovalScripts.Gv_LevelNum == 5) {
					GlovalScripts.Gv_LevelNum = 4;
					PlayerPrefs.SetInt ("Level", 6);
			}
		}
		// The success screen leaves the time scale at 0, so it is restored before loading.
		Time.timeScale = 1;
		
		Mode = 0;
		Application.LoadLevel(0);
	}
	
	public void Main_Button()
	{

		loading.SetActive (true);
		Time.timeScale = 1;
		Mode = 0;
		Application.LoadLevel(0);

	}
	
	/// <summary>
	/// Raises GlovalScripts.Gv_LevelNum by one, up to 9, and saves it as "Level"; going from 1 to 2
	/// and from 5 to 6 also stores "locked" as 1.
	/// </summary>
	public void Next_Level()
	{
		loading.SetActive (true);
		Time.timeScale = 1;
		loadingimage.SetActive (true);
		if (GameObject.Find ("Jet Plane") != null) {
				GameObject.Find ("Jet Plane").SetActive (false);
		}
		Mode = 0;
		if (GlovalScripts.Gv_LevelNum == 0) {
						GlovalScripts.Gv_LevelNum = 1;
						PlayerPrefs.SetInt ("Level", 1);
				}else if (GlovalScripts.Gv_LevelNum == 1) {
						GlovalScripts.Gv_LevelNum = 2;
						PlayerPrefs.SetInt ("Level",2);
			PlayerPrefs.SetInt("locked",1);
				}else if (GlovalScripts.Gv_LevelNum == 2) {
						GlovalScripts.Gv_LevelNum = 3;
						PlayerPrefs.SetInt ("Level", 3);
				}else if (GlovalScripts.Gv_LevelNum == 3) {
						GlovalScripts.Gv_LevelNum = 4;
						PlayerPrefs.SetInt ("Level", 4);
				}else if (GlovalScripts.Gv_LevelNum == 4) {
						GlovalScripts.Gv_LevelNum = 5;
			PlayerPrefs.SetInt ("Level", 5);
		}else if (GlovalScripts.Gv_LevelNum == 5) {
						GlovalScripts.Gv_LevelNum = 6;
			PlayerPrefs.SetInt ("Level", 6);
			PlayerPrefs.SetInt ("locked", 1);
		}else if (GlovalScripts.Gv_LevelNum == 6) {

			GlovalScripts.Gv_LevelNum = 7;
			PlayerPrefs.SetInt ("Level", 7);
		}else if (GlovalScripts.Gv_LevelNum == 7) {
			
			GlovalScripts.Gv_LevelNum = 8;
			PlayerPrefs.SetInt ("Level", 8);
		}else if (GlovalScripts.Gv_LevelNum == 8) {
			
			GlovalScripts.Gv_LevelNum = 9;
			PlayerPrefs.SetInt ("Level", 9);
		}else if (GlovalScripts.Gv_LevelNum == 9) {
			
			GlovalScripts.Gv_LevelNum = 9;
			PlayerPrefs.SetInt ("Level", 9);
			// Level 9 has no next level, so scene 0 loads directly and the async load below is
			// skipped.
			Application.LoadLevel(0);
		}

		// These static flags would otherwise carry over into the next scene.
		GlovalScripts.Levelsuccesflag = false;
		GlovalScripts.LanddingSuccesFlag = false;
		GlovalScripts.landdingfindFlag = false;

		Debug.Log (GlovalScripts.Gv_LevelNum + "     " + PlayerPrefs.GetInt ("Level"));
		if(GlovalScripts.Gv_LevelNum!=9)
		{
			Application.LoadLevelAsync (1);
		}
	}
	
	public void Replay_Button()
	{
		loading.SetActive (true);
		GlovalScripts.Levelsuccesflag = false;
		GlovalScripts.LanddingSuccesFlag = false;
		GlovalScripts.landdingfindFlag = false;
		// Time scale is not reset here; Start of the reloaded GameUI sets it back to 1.
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public void Menu_Button()
	{
		Application.LoadLevel(0);
	}
	
	public void Showdead()
	{
		
	}


	
	/// <summary>
	/// Hides the HUD, turns off radar and sets Mode to 2; the next Update does the pausing itself:
	/// freezing time, pausing audio and showing Pause_Panel.
	/// </summary>
	public void StopFunc()
	{
			indicator.IndiCatDontShowFlag = false;
			
			Every_Panel.gameObject.SetActive (false);
			Speed_Panel.gameObject.SetActive (false);
			if (GameObject.Find ("Jet Plane") != null) {
					GameObject.Find ("Jet Plane").GetComponent<RadarSystem> ().enabled = false;
			}

			Mode = 2;
			
		} 
	public void SoundFunc(int Index)
	{
		// Index must be within SoundGun; the clip plays on this object's AudioSource.
		audio.clip = SoundGun[Index];
		audio.Play();
		
	}
	
	public void StopSoundFunc(int Index)
	{
		// The clip is assigned and then stopped, so Index must still be valid.
		audio.clip = SoundGun[Index];
		audio.Stop();

	}
}
