/*
 * Runs one mission scene. Start reads the level from GlovalScripts.Gv_LevelNum and the ship choice
 * from swipejhaz.jhazno, then turns on that level's objects, skybox and weather and records how
 * many targets must be killed. Update counts kills from GlovalScripts.enemyKilledFlag, drives the
 * enemies-left slider, and shows timed mission messages through otherLabel and otherSprit. When
 * the count reaches zero and the level's landing conditions hold, it flashes the reward plane and
 * shows the landing prompt. Landing with targets left starts the failure panels and then
 * GameManager.GameOver. State is shared with other scripts through static flags here, in
 * GlovalScripts and in planeoff.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;


public class OtherScripts: MonoBehaviour 
{
	/// <summary>
	/// Half-period in seconds of the reward-plane flash; shade toggles between 0 and 1 each time
	/// it runs out.
	/// </summary>
	float shadeTime = 0.7f;
	/// <summary>
	/// Either 0 or 1, and used directly as the grey level of ChangRuckMaterial.
	/// </summary>
	int shade = 0;
	public GameObject TimeBomb;
	public bool ringTonguaFlag;
	public GameObject rain;
	ETPlayer etplayer;
	AeroplaneUserControl4Axis aixs;
	/// <summary>
	/// Number of targets still to kill. Start sets it per level and Update lowers it by one per
	/// kill; exact values of it choose which message a level shows.
	/// </summary>
	public	float LevelTargetCount;
	public	Transform creatPos;
	/// <summary>
	/// Seconds the landing-prompt branch keeps lvSuccessflag true. After about 2 s that branch
	/// stops running and the message panel is allowed to time out.
	/// </summary>
	float lvshowtime = 2.0f;

	public Transform ourPlane;
	public bool textChangeFlag;
	public bool firstshowflag = false;


	public bool  enemyOneKilledflag;
	public bool lvSuccessflag = true;
	public bool levelsSuccesfalg;
	public GameObject OilShip;
	public GameObject ExciseAir;
	public GameObject r2;
	public GameObject r1;

	public Slider enemyleft;
	/// <summary>
	/// The starting target count, saved in Start so the slider can show the fraction still left.
	/// </summary>
	public float levelenemycount;
	public Slider speedslider;

	public UILabel otherLabel;
	public GameObject otherSprit;
	public bool otherFlag = true;
	/// <summary>
	/// Message panel countdown in seconds. It is 10 s for the first showing, reset to 6 s each time
	/// it runs out, and held at 3 s by the landing prompts.
	/// </summary>
	public float firstOthershowtime= 10.0f;


	public GameObject speedshashke;
	public GameObject parkking_down;
	public GameObject parkking_up;
	public GameObject island;
	public GameObject carrier;
	public GameObject up_mark;

	//lvvls
	public GameObject Level_0;
	public GameObject Level_1;
	public GameObject Level_2;
	public GameObject Level_3;
	public GameObject Level_4;
	public GameObject Level_5;
	public GameObject Level_6;
	public GameObject Level_7;
	public GameObject Level_8;
	public GameObject Level_9;

	//others
	public GameObject ChangRukPlane;
	public GameObject showcarrier;
	public Material ChangRuckMaterial;
	public Material[] skyboxes;
	public GameObject nuclearplant;
	public GameObject nuclearplantdummy;
	public GameObject lighthouse;
	public GameObject lighthousedummy;
	public GameObject dummyships;
	public GameObject dummyshipsdestroy;
	public GameObject dummyships10;
	public GameObject dummyshipsdestroy10;
	public GameObject newCarrier;

	public bool dummyshow=false;
	//jhaz:
	public GameObject jhass0;
	public GameObject jhass1;
	public GameObject jhass2;

	public Animation lightning1;
	public Animation lightning2;
	public Light barylight;

	public Text Total;
	public Text enemy;

	public int enemydestroy;
	/// <summary>
	/// Static, so it keeps its value across scene loads; only level 1's Start sets it. Update
	/// clears it once the speed slider reaches 0.2, so the up_mark hint shows only until the player
	/// first speeds up.
	/// </summary>
	public static bool showflag=false;

	/// <summary>
	/// Static flag that starts the failure sequence. Start resets it, Update sets it on landing
	/// with targets left, and destroyinoke clears it.
	/// </summary>
	public static bool carrierdestroyflag=false;
	public GameObject destroyshow;
	public GameObject didntkillenemies;
	/// <summary>
	/// Start resets this, but destroyinoke does not, so after one failure it stays set until Start
	/// runs again.
	/// </summary>
	public static bool tscale=false;
	public GameObject[] newland;
	public GameObject secondslider;
	public GameObject firstsliderbg;
	public Sprite sliderimage;

	void Start()
	{

		enemydestroy = 0;
		tscale = false;
		carrierdestroyflag = false;
		// swipejhaz.jhazno picks which of the three jhass objects is shown; any other value leaves
		// all three as placed in the scene.
		if(swipejhaz.jhazno==0)
		{
			jhass0.SetActive (true);
			jhass1.SetActive (false);
			jhass2.SetActive (false);
		}
		else if(swipejhaz.jhazno==1)
		{
			jhass1.SetActive (true);
			jhass0.SetActive (false);
			jhass2.SetActive (false);
		}
		else if(swipejhaz.jhazno==2)
		{
			jhass2.SetActive (true);
			jhass1.SetActive (false);
			jhass0.SetActive (false);
		}
		GlovalScripts.show_label_flag = false;

		speedshashke.SetActive(false);
		etplayer =  (ETPlayer)FindObjectOfType(typeof(ETPlayer));
		aixs = (AeroplaneUserControl4Axis)FindObjectOfType(typeof(AeroplaneUserControl4Axis));
		otherFlag = true;
		firstshowflag = false;
		dummyshow = false;
		GlovalScripts.gloval_levelTargetOk = false;
		// Each level branch sets the kill target, turns on its Level_n root, hides Level_0 and
		// picks a skybox. Levels 4, 6 and 8 also start rain and the repeating lightning, and
		// levels 0, 3, 4 and 8 lock the speed slider. A level number outside 0 to 9 changes none
		// of these, so LevelTargetCount keeps its Inspector value.
		if(GlovalScripts.Gv_LevelNum == 0)
		{
			lvSuccessflag = true;
			firstshowflag = true;
			LevelTargetCount = 2;
			Level_0.gameObject.SetActive(true);

			speedslider.interactable = false;
			RenderSettings.skybox = skyboxes[0];



		}
		else if(GlovalScripts.Gv_LevelNum == 1)
		{
			LevelTargetCount = 3;
			lvSuccessflag = true;
			firstshowflag = true;
			showflag = true;
			Level_1.gameObject.SetActive(true); 
			Level_0.gameObject.SetActive(false);
			RenderSettings.skybox = skyboxes[0];

		}
		else if(GlovalScripts.Gv_LevelNum == 2)
		{
			LevelTargetCount = 3;
			lvSuccessflag = true;
			firstshowflag = true;
			Level_2.gameObject.SetActive(true);
			Level_0.gameObject.SetActive(false);
			RenderSettings.skybox = skyboxes[1];

		}
		else if(GlovalScripts.Gv_LevelNum == 3)
		{
			LevelTargetCount = 3;
			lvSuccessflag = true;
			firstshowflag = true;
			Level_3.gameObject.SetActive(true);
			Level_0.gameObject.SetActive(false);

			speedslider.interactable = false;
			RenderSettings.skybox = skyboxes[2];
		}
		else if(GlovalScripts.Gv_LevelNum == 4)
		{
			LevelTargetCount = 4;
			lvSuccessflag = true;
			firstshowflag = true;
			speedslider.interactable = false;
			Level_4.gameObject.SetActive(true);
			Level_0.gameObject.SetActive(false);
			rain.gameObject.SetActive(true);
			StartCoroutine(lightningeffect());
			RenderSettings.skybox = skyboxes[2];
		
		}
		else if(GlovalScripts.Gv_LevelNum == 5)
		{
			LevelTargetCount = 3;
			firstshowflag = true;
			lvSuccessflag = true;
			Level_5.gameObject.SetActive(true);
			Level_0.gameObject.SetActive(false);
			RenderSettings.skybox = skyboxes[2];
			// From level 5 the failure text names the ship, and levels 5 to 7 also swap the first
			// slider's background sprite.
			destroyshow.GetComponent<UILabel>().text = "Your Ship Has Been Destroyed";
			firstsliderbg.GetComponent<Image>().sprite = sliderimage;
		}
		else if(GlovalScripts.Gv_LevelNum == 6)
		{
			LevelTargetCount = 4;
			lvSuccessflag = true;
			firstshowflag = true;
			Level_6.gameObject.SetActive(true);
			Level_0.gameObject.SetActive(false);
			RenderSettings.skybox = skyboxes[3];
			destroyshow.GetComponent<UILabel>().text = "Your Ship Has Been Destroyed";
			rain.gameObject.SetActive(true);
			StartCoroutine(lightningeffect());
			firstsliderbg.GetComponent<Image>().sprite = sliderimage;
		}
		else if(GlovalScripts.Gv_LevelNum == 7)
		{
			LevelTargetCount = 5;
			lvSuccessflag = true;
			firstshowflag = true;
			Level_7.gameObject.SetActive(true);
			Level_0.gameObject.SetActive(false);
			firstsliderbg.GetComponent<Image>().sprite = sliderimage;
			destroyshow.GetComponent<UILabel>().text = "Your Ship Has Been Destroyed";
			RenderSettings.skybox = skyboxes[0];
		}
		else if(GlovalScripts.Gv_LevelNum == 8)
		{
			LevelTargetCount = 6;
			lvSuccessflag = true;
			firstshowflag = true;
			Level_8.gameObject.SetActive(true);
			Level_0.gameObject.SetActive(false);
			// Levels 8 and 9 enable the second slider and use the carrier failure text.
			secondslider.SetActive(true);
			speedslider.interactable = false;
			destroyshow.GetComponent<UILabel>().text = "One of The Carriar has been Destroyed";
			rain.SetActive(true);
			StartCoroutine(lightningeffect());
			RenderSettings.skybox = skyboxes[2];
		}
		else if(GlovalScripts.Gv_LevelNum == 9)
		{
			LevelTargetCount = 8;
			lvSuccessflag = true;
			firstshowflag = true;
			Level_9.gameObject.SetActive(true);
			Level_0.gameObject.SetActive(false);
			destroyshow.GetComponent<UILabel>().text = "One of The Carriar has been Destroyed";
			secondslider.SetActive(true);
			RenderSettings.skybox = skyboxes[3];
		}
		// Saved once here; Update divides the remaining count by it for the enemyleft slider.
		levelenemycount = LevelTargetCount;

		Total.text = LevelTargetCount.ToString();
		enemy.text = enemydestroy.ToString();
	}
	/// <summary>
	/// Plays both lightning animations and waits a random 5 to 9 whole seconds, since the int
	/// overload of Random.Range excludes 10. It then starts a new copy of itself, so the effect
	/// repeats while this component runs coroutines. WaitForSeconds uses scaled time, so the wait
	/// halts while Time.timeScale is 0.
	/// </summary>
	public IEnumerator lightningeffect()
	{
		lightning1.Play();
		lightning2.Play();
		yield return new WaitForSeconds(UnityEngine.Random.Range(5,10));
		StartCoroutine(lightningeffect());
	}

	/// <summary>
	/// Failure sequence: after 6 scaled seconds it hides both failure panels, clears
	/// carrierdestroyflag and calls GameOver on the GameManager of the object named
	/// OtherController.
	/// </summary>
	public IEnumerator destroyinoke()
	{
		yield return new WaitForSeconds(6.0f);
		carrierdestroyflag=false;
		didntkillenemies.SetActive(false);
		destroyshow.SetActive(false);
		GameObject.Find("OtherController").GetComponent<GameManager>().GameOver();

	}
	void Update () 
	{ 
		// tscale is set with the first frame of the flag, so only one destroyinoke coroutine
		// starts and GameOver follows once.
		if(carrierdestroyflag)
		{
			// The destroyed-ship panel appears only if the not-all-enemies panel is not already
			// up, so an early landing shows just didntkillenemies.
			if(!didntkillenemies.activeSelf)
			{	
				destroyshow.SetActive(true);
			}
			if(!tscale)
				StartCoroutine(destroyinoke());
			tscale=true;
		}
		// Landing while targets remain counts as failure. The flag set here is acted on by the
		// block above on the next frame.
		if(planeoff.planelanded && LevelTargetCount!=0)
		{
			carrierdestroyflag = true;
			didntkillenemies.SetActive(true);
		}
		// The up_mark hint shows while speed is under 0.2 and showflag is still set. Reaching 0.2
		// clears showflag, so the hint does not come back if the speed drops again.
		if(speedslider.value < 0.2f)
		{
			if(showflag)
			{
				up_mark.gameObject.SetActive(true);
			}
		}
		else
		{
			showflag = false;
			up_mark.gameObject.SetActive(false);
		}

		// Another script raises enemyKilledFlag per kill; clearing it here makes each kill count
		// exactly once, but two kills in one frame count as one.
		if(GlovalScripts.enemyKilledFlag)
		{
			otherFlag = true;
			LevelTargetCount = LevelTargetCount-1;
			enemydestroy++;
			enemy.text = enemydestroy.ToString();
			GlovalScripts.enemyKilledFlag = false;
		}
		// Once both GlovalScripts landing flags are set the label is hidden, and nothing in this
		// class shows it again.
		if(GlovalScripts.landdingfindFlag && GlovalScripts.LanddingSuccesFlag)
		{
			otherLabel.gameObject.SetActive(false);
		}
		// Message panel timer: while otherFlag is set, the panel shows and textChangeFlag lets the
		// level block below rewrite the text. When firstOthershowtime drops below zero, both flags
		// are cleared and the timer goes back to 6 s. Setting otherFlag after the panel has closed
		// starts a new 6 s showing.
		if(otherFlag)
		{
			otherSprit.gameObject.SetActive(true);
			textChangeFlag = true;
			firstOthershowtime = firstOthershowtime - Time.deltaTime;
			if(firstOthershowtime < 0)
			{
				otherFlag = false;
				firstOthershowtime = 6.0f;
				otherSprit.gameObject.SetActive(false);
				textChangeFlag = false;
			}
		}

		// Each level picks its text from LevelTargetCount: an intro line while firstshowflag is
		// set, a line or an empty label for each remaining count, and end-of-level lines at 0.
		// This block runs only while the panel is showing.
		if(textChangeFlag)
		{
			if(GlovalScripts.Gv_LevelNum == 0)
			{
				if(firstshowflag)
				{
					otherLabel.text = "Wait For The Carriar Plane To Take Off";
					otherFlag = true;
					firstshowflag = false;
					}
				if(LevelTargetCount == 1)
				{
					otherLabel.text = "Perfect. Now Destroy Rest Of The Ships";
					otherFlag = true;

				}
				// All targets are down, but the plane has not landed and levelsSuccesfalg is not
				// set, so the player is told to wait. This level's branch never sets
				// levelsSuccesfalg itself.
				if(LevelTargetCount==0  && planeoff.planelanded==false && levelsSuccesfalg==false)
				{
					otherLabel.text = "Now Wait For The  Plane To Land";
					otherFlag = true;
				}
				// Landing prompt: each frame it counts lvshowtime down from 2 s and holds
				// firstOthershowtime at 3 s, so the panel stays up. Once lvshowtime passes 0,
				// lvSuccessflag clears, this branch stops, and the panel closes 3 s later. Level 0
				// lights newland[0].
				if(levelsSuccesfalg && LevelTargetCount==0 && lvSuccessflag == true && planeoff.planelanded==true)
				{
					lvshowtime = lvshowtime - Time.deltaTime;
					if(lvshowtime < 0)
					{
						lvSuccessflag = false;
					}
					newland[0].SetActive(true);
					otherFlag = true;
					otherLabel.text = " Nice. Now land it on the Base Runway.";


					firstOthershowtime =3.0f;
					GlovalScripts.show_label_flag = true;
				}
			}

			else if(GlovalScripts.Gv_LevelNum == 1)
			{
				if(firstshowflag)
				{
					otherLabel.text = "Cargo Plane Is Coming From Another Base. Protect It!";
					otherFlag = true;
					firstshowflag = false;
				}

				// After each kill the label is blanked while the panel shows again. Level 1 starts
				// at 3 targets, so the counts 2 and 1 cover every kill but the last.
				if(LevelTargetCount == 2)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 1)
				{
					otherLabel.text =string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount==0 && planeoff.planelanded==false && levelsSuccesfalg==false)
				{
					otherLabel.text = "Now Wait For The  Plane To Land";
					otherFlag = true;
				}
				else if(levelsSuccesfalg && LevelTargetCount==0 && lvSuccessflag == true  && planeoff.planelanded==true)
				{
					lvshowtime = lvshowtime - Time.deltaTime;
					if(lvshowtime < 0)
					{
						lvSuccessflag = false;
					}

					// Levels 1 and 2 light newland[1].
					newland[1].SetActive(true);
					otherFlag = true;
					otherLabel.text = " Nice. Now land it on the Base Runway.";

					firstOthershowtime =3.0f;
					GlovalScripts.show_label_flag = true;
				}
			}
			else if(GlovalScripts.Gv_LevelNum == 2)
			{
				if(firstshowflag)
				{
					otherLabel.text = "Secure The President Plane Coming From Another Base.";
					otherFlag = true;
					firstshowflag = false;
				}
				if(LevelTargetCount == 2)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 1)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount==0 && planeoff.planelanded==false && levelsSuccesfalg==false)
				{
					otherLabel.text = "Now Wait For The Plane To Land";
					otherFlag = true;
				}
				else if(levelsSuccesfalg && LevelTargetCount==0 && lvSuccessflag == true  && planeoff.planelanded==true)
				{
					lvshowtime = lvshowtime - Time.deltaTime;
					if(lvshowtime < 0)
					{
						lvSuccessflag = false;
					}

					newland[1].SetActive(true);
					otherFlag = true;
					otherLabel.text = " Nice. Now land it on the Base Runway.";
					firstOthershowtime =3.0f;
					GlovalScripts.show_label_flag = true;
					
				}
			}
			else if(GlovalScripts.Gv_LevelNum == 3)
			{
				if(firstshowflag)
				{
					otherLabel.text = "Follow The Passenger Plane. Protect It!";
					otherFlag = true;
					firstshowflag = false;
				}

				if(LevelTargetCount == 2)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 1)
				{
					otherLabel.text =string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount==0 && planeoff.planelanded==false && levelsSuccesfalg==false)
				{
					otherLabel.text = "Now Wait For The Plane To Land";
					otherFlag = true;
				}
				else if(levelsSuccesfalg && LevelTargetCount==0 && lvSuccessflag == true  && planeoff.planelanded==true)
				{
					lvshowtime = lvshowtime - Time.deltaTime;
					if(lvshowtime < 0)
					{
						lvSuccessflag = false;
					}
					// Level 3 lights newland[2].
					newland[2].SetActive(true);
					otherFlag = true;
					otherLabel.text = " Nice. Now land it on the Base Runway.";

					firstOthershowtime =3.0f;
					GlovalScripts.show_label_flag = true;
				}


			}
			else if(GlovalScripts.Gv_LevelNum == 4)
			{
				// From level 4 on, the intro does not set otherFlag, so it shows only because the
				// panel is already up from Start.
				if(firstshowflag)
				{
					otherLabel.text = "Follow The Cargo Plane. Protect It! ";
					firstshowflag = false;
				}
				if(LevelTargetCount == 3)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 2)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 1)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				// Level 4 sets levelsSuccesfalg itself when the last target dies, which also
				// starts the reward-plane flash below. Its landing prompt still waits for
				// planeoff.planelanded and lights newland[3].
				if(LevelTargetCount==0 && planeoff.planelanded==false && levelsSuccesfalg==false)
				{
					otherLabel.text = "Now Wait For The  Plane To Land";
					otherFlag = true;
					levelsSuccesfalg = true;
				}
				if(levelsSuccesfalg && LevelTargetCount==0 && lvSuccessflag == true  && planeoff.planelanded==true)
				{
					lvshowtime = lvshowtime - Time.deltaTime;
					if(lvshowtime < 0)
					{
						lvSuccessflag = false;
					}

					newland[3].SetActive(true);
					otherFlag = true;
					otherLabel.text = "Nice. Now land it on the Base Runway.";

					firstOthershowtime = 3.0f;
					GlovalScripts.show_label_flag = true;

				}
			}
			else if(GlovalScripts.Gv_LevelNum ==5)
			{
				if(firstshowflag)
				{
					otherLabel.text = "Protect our Oil Ship leaving from the shore ";
					firstshowflag = false;
				}
				if(LevelTargetCount == 2)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 1)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				// Levels 5 to 7 set levelsSuccesfalg themselves, and their landing prompt does not
				// check planeoff.planelanded, so it appears as soon as the last target dies. All
				// three light newland[1].
				if(LevelTargetCount==0 && planeoff.planelanded==false && levelsSuccesfalg==false)
				{
					levelsSuccesfalg = true;
				}
				if(levelsSuccesfalg && LevelTargetCount==0 && lvSuccessflag == true)
				{
					lvshowtime = lvshowtime - Time.deltaTime;
					if(lvshowtime < 0)
					{
						lvSuccessflag = false;
					}

					newland[1].SetActive(true);
					otherFlag = true;
					otherLabel.text = "Nice. Now land it on the Base Runway From Which You TakeOff";

					firstOthershowtime = 3.0f;
					GlovalScripts.show_label_flag = true;


				}
			}
			else if(GlovalScripts.Gv_LevelNum == 6)
			{
				if(firstshowflag)
				{
					otherLabel.text = "Our AirCraft Carriar Has Been Surrounded By Enemies. Protect It";
					firstshowflag = false;
				}
				if(LevelTargetCount == 3)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 2)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 1)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount==0 && planeoff.planelanded==false && levelsSuccesfalg==false)
				{
					levelsSuccesfalg = true;
				}
				if(levelsSuccesfalg && LevelTargetCount==0 && lvSuccessflag == true)
				{
					lvshowtime = lvshowtime - Time.deltaTime;
					if(lvshowtime < 0)
					{
						lvSuccessflag = false;
					}

					newland[1].SetActive(true);
					otherFlag = true;
					otherLabel.text = "Nice. Now land it on the Base Runway From Which You TakeOff";

					firstOthershowtime = 3.0f;
					GlovalScripts.show_label_flag = true;
				}
			}
			else if(GlovalScripts.Gv_LevelNum == 7)
			{
				if(firstshowflag)
				{
					otherLabel.text = "Two of Our Ships Has Been Attack. Protect Them! ";
					firstshowflag = false;
				}
				if(LevelTargetCount == 4)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 3)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 2)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 1)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount==0 && planeoff.planelanded==false && levelsSuccesfalg==false)
				{
					
					
					levelsSuccesfalg = true;
				}
				if(levelsSuccesfalg && LevelTargetCount==0 && lvSuccessflag == true)
				{
					lvshowtime = lvshowtime - Time.deltaTime;
					if(lvshowtime < 0)
					{
						lvSuccessflag = false;
					}

					newland[1].SetActive(true);
					otherFlag = true;
					otherLabel.text = "Nice. Now land it on the Base Runway From Which You TakeOff";
					firstOthershowtime = 3.0f;
					GlovalScripts.show_label_flag = true;
				}
			}
			else if(GlovalScripts.Gv_LevelNum == 8)
			{
				if(firstshowflag)
				{
					otherLabel.text = "Protect Our Cargo Plane and Ship From Enemies";
					firstshowflag = false;
				}
				if(LevelTargetCount == 5)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 4)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 3)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 2)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 1)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				// Levels 8 and 9 again leave levelsSuccesfalg to be set outside their branches and
				// wait on planeoff.planelanded. Level 8 lights newland[3] and level 9 lights
				// newland[1].
				if(LevelTargetCount==0 && planeoff.planelanded==false && levelsSuccesfalg==false)
				{
					otherLabel.text = "Now Wait For The Plane To Land";
					otherFlag = true;
				}
				else if(levelsSuccesfalg && LevelTargetCount==0 && lvSuccessflag == true  && planeoff.planelanded==true)
				{
					lvshowtime = lvshowtime - Time.deltaTime;
					if(lvshowtime < 0)
					{
						lvSuccessflag = false;
					}

					newland[3].SetActive(true);
					otherFlag = true;
					otherLabel.text = " Nice. Now land it on the Base Runway.";

					firstOthershowtime = 3.0f;
					GlovalScripts.show_label_flag = true;
				}
			}
			else if(GlovalScripts.Gv_LevelNum == 9)
			{
				if(firstshowflag)
				{
					otherLabel.text = "Protect Our Cargo Plane and Ship. Make sure to kill all the Enemies. Good Luck!";
					firstshowflag = false;
				}
				if(LevelTargetCount == 7)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 6)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 5)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 4)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 3)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 2)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount == 1)
				{
					otherLabel.text = string.Empty;
					otherFlag = true;

				}
				if(LevelTargetCount==0 && planeoff.planelanded==false && levelsSuccesfalg==false)
				{
					otherLabel.text = "Now Wait For The Plane To Land";
					otherFlag = true;
				}
				else if(levelsSuccesfalg && LevelTargetCount==0 && lvSuccessflag == true  && planeoff.planelanded==true)
				{
					lvshowtime = lvshowtime - Time.deltaTime;
					if(lvshowtime < 0)
					{
						lvSuccessflag = false;
					}

					
					newland[1].SetActive(true);
					otherFlag = true;
					otherLabel.text = " Nice. Now land it on the Base Runway.";
					firstOthershowtime = 3.0f;
					GlovalScripts.show_label_flag = true;
				}
			}
		}
		// Flashes the reward plane's material between black (shade = 0) and white (shade = 1),
		// switching every 0.7 s.
		if(levelsSuccesfalg  )
		{
			ChangRukPlane.gameObject.SetActive(true);
			shadeTime = shadeTime - Time.deltaTime;
			if(shadeTime < 0)
			{
				if(shade == 0)
				{
					shadeTime = 0.7f;
					shade = 1;
				}
				else
				{
					shadeTime = 0.7f;
					shade = 0;
				}
			}
			ChangRuckMaterial.color = new Color(shade,shade,shade);
		}
		// With Time.timeScale at 0, Time.deltaTime is 0, so every countdown in this Update and any
		// WaitForSeconds coroutine here stops while the flag is set.
		if(GlovalScripts.Levelsuccesflag)
		{

				otherLabel.gameObject.SetActive(false);
			Time.timeScale = 0.0f;
		}
		// Both operands are float, so this gives a fraction: with 5 targets and 2 kills it is 3 /
		// 5 = 0.6.
		enemyleft.value = LevelTargetCount/levelenemycount;



		// AudioListener.pause follows GlovalScripts.soundBool every frame, so audio turns on or
		// off as soon as the setting changes.
		if(GlovalScripts.soundBool )
		{
			AudioListener.pause = false;
		}
		else
		{
			AudioListener.pause = true;
		}
	}


}
