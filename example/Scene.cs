/*
 * Builds scene 1 in code and drives it from typed commands. Play stores the level and ship in the
 * game's statics, installs Load as the engine's scene loader and asks for scene 1. The load
 * happens in EndFrame, where Load runs Build between BeginScene and EndScene, so no script is
 * woken until every field is wired. Build keeps the OtherScripts, HP slider and clock label in
 * static fields for Do and Status to read, so Play must run before either. Do turns one command
 * into key input, a GameUI method call, a slider value, a message or a run of frames, then ends
 * the frame and returns Status.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for scene 1 ("Game"): builds it as its inspector wiring would, with the
/// game's scripts on GameObjects (art is left blank), and plays it from typed commands.
/// </summary>
public static class Scene {
	/// <summary>
	/// Set once scene 0, the menu, is asked for; it is not part of this code.
	/// </summary>
	public static bool menu;
	/// <summary>
	/// The controller's OtherScripts, set by Build; the slider command writes to it and Status
	/// reads its label and kill counts.
	/// </summary>
	static OtherScripts other;
	/// <summary>
	/// The HP slider handed to PlayerFlighter; Status reports its value.
	/// </summary>
	static Slider hpslider;
	/// <summary>
	/// GameUI's time label, kept so Status can print its text.
	/// </summary>
	static UILabel clock;
	/// <summary>
	/// Enemy ship count for each level index 0 to 9; Build makes targets[l] ships named enemy1 to
	/// enemyN under Level_l, so Level_7 gets 5 and Level_9 gets 8.
	/// </summary>
	static readonly int[] targets = { 2, 3, 3, 3, 4, 3, 4, 5, 6, 8 };
	/// <summary>
	/// Status lists the names that GameObject.Find resolves, and Find only sees active objects in
	/// the scene, so the list shows what is visible now; "hitcam(Clone)" appears once the crash
	/// camera has been copied.
	/// </summary>
	static readonly string[] shown = { "Every_Panel", "Speed_Panel", "Pause_Panel", "Dead_Panel", "Succes_Panel", "otherSprit",
		"up_mark", "destroyshow", "didntkillenemies", "ChangRukPlane", "newland0", "newland1", "newland2", "newland3", "hitcam(Clone)" };

	/// <summary>
	/// Sets the level and ship as the menu would, then loads scene 1.
	/// </summary>
	public static void Play (int level, int ship) {
		GlovalScripts.Gv_LevelNum = level;
		swipejhaz.jhazno = ship;
		menu = false;
		// Set before the load is asked for, because EndFrame hands the pending scene to LoadScene.
		Engine.LoadScene = Load;
		// This only records the request; nothing is built until EndFrame.
		Application.LoadLevel(1);
		// EndFrame destroys every existing object and routine, then calls Load(1); replaying with
		// Play therefore starts from an empty scene.
		Engine.EndFrame();
	}

	static void Load (object scene) {
		// The scene arrives as the index or the name given to LoadLevel, so both 1 and "Game" mean
		// this scene; anything else, such as 0, sets menu, which stops Frames and the main loop.
		if (!scene.Equals(1) && !scene.Equals("Game")) {
			menu = true;
			Debug.Log("Scene 0, the menu, is not part of this code: the game ends here.");
			return;
		}
		// Set before Build so that scripts woken at the end of the load already see this name.
		Application.loadedLevelName = "Game";
		// While loading, AddComponent wakes nothing; EndScene then runs Awake and OnEnable on
		// every active object after Build has set all fields, and Start follows on the first
		// frame.
		Engine.BeginScene();
		Build();
		Engine.EndScene();
	}

	/// <summary>
	/// The parent is set before SetActive, and a child of an inactive parent stays inactive in the
	/// hierarchy; a null parent leaves the object at the root.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject g = new GameObject(name);
		if (parent)
			g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Gives back the component, not the object, so callers use .gameObject when the object is
	/// wanted.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component {
		return Make(name, parent, active).AddComponent<T>();
	}

	static void Build () {
		GameObject controller = Make("OtherController");
		other = controller.AddComponent<OtherScripts>();
		controller.AddComponent<GameManager>();
		controller.AddComponent<planeoff>();

		GameObject gameui = Make("GameUI");
		gameui.AddComponent<AudioSource>();
		GameUI ui = gameui.AddComponent<GameUI>();
		ui.SoundGun = new AudioClip[] { new AudioClip(), new AudioClip() };
		ui.Every_Panel = Make("Every_Panel");
		ui.Speed_Panel = Make("Speed_Panel");
		ui.Pause_Panel = Make("Pause_Panel", null, false);
		ui.Dead_Panel = Make("Dead_Panel", null, false);
		ui.Succes_Panel = Make("Succes_Panel", null, false);
		ui.loading = Make("loading", null, false);
		ui.loadingimage = Make("loadingimage", null, false);
		ui.uiLabel = Make("uiLabel");
		ui.timeUILabel = clock = Add<UILabel>("timeUILabel");
		ui.SoundGameOJ = Make("SoundGameOJ", null, false);
		ui.SoundGameOJ1 = Make("SoundGameOJ1", null, false);
		ui.plane = Make("planeicon");
		ui.joystick = Make("joystick", null, false);
		// The stick is named "STICK" so that GetStick("STICK") finds it.
		ui.joystick.AddComponent<TouchController>().sticks.Add(new TouchStick { name = "STICK" });
		ui.cMainCamera = Make("Main Camera");
		ui.cMainCamera.AddComponent<Camera>();
		ui.cMainCamera.AddComponent<DesaturateEffect>();
		ui.MobileCamera = Add<Camera>("MobileCamera", null, false).gameObject;
		hitShow show = Add<hitShow>("hitShow");
		show.Mcamera = ui.cMainCamera;
		show.boom = Enumerable.Range(0, 8).Select(i => new Texture2D { name = "boom" + i }).ToArray();
		Add<modernID>("modernID");
		Add<TasharenWater>("Water");

		other.speedslider = Add<Slider>("SpeedSlider");
		other.enemyleft = Add<Slider>("EnemySlider");
		other.Total = Add<Text>("Total");
		other.enemy = Add<Text>("enemy");
		other.otherLabel = Add<UILabel>("otherLabel");
		other.otherSprit = Make("otherSprit", null, false);
		other.otherSprit.AddComponent<Image>();
		TweenScale pop = other.otherSprit.AddComponent<TweenScale>();
		pop.to = Vector3.one;
		pop.duration = 0.3f;
		other.otherSprit.AddComponent<PlayTween>();
		other.destroyshow = Add<UILabel>("destroyshow", null, false).gameObject;
		other.didntkillenemies = Make("didntkillenemies", null, false);
		other.up_mark = Make("up_mark", null, false);
		other.speedshashke = Make("speedshashke");
		other.secondslider = Make("secondslider", null, false);
		other.firstsliderbg = Add<Image>("firstsliderbg").gameObject;
		other.sliderimage = new Sprite();
		other.rain = Make("rain", null, false);
		other.lightning1 = Add<Animation>("lightning1");
		other.lightning2 = Add<Animation>("lightning2");
		other.barylight = Add<Light>("barylight");
		other.skyboxes = Enumerable.Range(0, 4).Select(i => new Material { name = "skybox" + i }).ToArray();
		other.ChangRukPlane = Make("ChangRukPlane", null, false);
		other.ChangRuckMaterial = new Material();
		hpslider = Add<Slider>("HPslider");
		// Starts full; the slider clamps any value into 0 to 1.
		hpslider.value = 1;

		GameObject missile = Make("missile");
		missile.AddComponent<Rigidbody>();
		missile.AddComponent<AraDamage>();
		missile.AddComponent<ARA>().AraWater = Make("AraWater", missile, false);
		GameObject bomb = Make("bomb");
		bomb.AddComponent<bombbulldet>();
		// Prefab takes missile and bomb, with their children, out of the scene, so they neither
		// run nor get woken and only Instantiate copies enter play; index 0 is the missile and 1
		// the bomb, and the turret shares this array.
		GameObject[] weapons = { Engine.Prefab(missile), Engine.Prefab(bomb) };

		GameObject jet = Make("Jet Plane");
		jet.tag = "Player";
		jet.AddComponent<Collider>();
		jet.AddComponent<Rigidbody>();
		jet.AddComponent<PlayerManager>();
		// Depends on an Indicator already being on the jet once PlayerManager is added, as
		// GetComponent gives null when there is none.
		jet.GetComponent<Indicator>().CockpitCamera = Add<Camera>("CockpitCamera", jet);
		jet.AddComponent<FlightSystem>();
		jet.AddComponent<WeaponController>().WeaponLists = weapons;
		jet.AddComponent<PlayerFlighter>().HPslider = hpslider;
		jet.AddComponent<DamageManager>();
		// The crash camera is made at the root and then taken out of the scene; only its copies,
		// named "hitcam(Clone)", appear.
		jet.AddComponent<FlightOnHit>().hitcam = Engine.Prefab(Add<Camera>("hitcam").gameObject);
		jet.AddComponent<ETPlayer>();
		jet.AddComponent<AeroplaneUserControl4Axis>();
		// Children of the jet, so they move and hide with it.
		other.jhass0 = Make("jhass0", jet);
		other.jhass1 = Make("jhass1", jet);
		other.jhass2 = Make("jhass2", jet);
		Add<FlightView>("FlightView");

		GameObject sinking = Make("sinkingship");
		sinking.AddComponent<Rigidbody>().isKinematic = true;
		Enemyshipdown down = sinking.AddComponent<Enemyshipdown>();
		down.pat1 = Make("fire", sinking, false);
		down.pat2 = Make("smoke", sinking, false);
		Make("debris", sinking).AddComponent<Rigidbody>().gameObject.AddComponent<PocBalScript>();
		Add<lookat>("explosion", sinking).lookatpos = new Vector3(0, 100, 0);
		// Taken out of the scene, sinking is the prefab that each enemy's DamageManager copies at
		// its position when its HP reaches 0.
		Engine.Prefab(sinking);
		GameObject[] levels = new GameObject[10];
		for (int l = 0; l < 10; l++) {
			// Only Level_0 starts active; the other nine are made hidden.
			levels[l] = Make("Level_" + l, null, l == 0);
			// Reflection needs OtherScripts to have public fields named Level_0 to Level_9.
			typeof(OtherScripts).GetField("Level_" + l).SetValue(other, levels[l]);
			for (int i = 1; i <= targets[l]; i++) {
				GameObject ship = Make("enemy" + i, levels[l]);
				ship.tag = "Enemy";
				// Ships line up 100 apart on x at z 1000: enemy1 at (100, 0, 1000), enemy3 at
				// (300, 0, 1000).
				ship.transform.position = new Vector3(i * 100, 0, 1000);
				ship.AddComponent<Collider>();
				ship.AddComponent<DamageManager>().Effect = sinking;
			}
		}
		// Under Level_7, so the submarine runs only while that level is active.
		jamsuhamGo submarine = Add<jamsuhamGo>("submarine", levels[7]);
		submarine.countuptimefalg = true;
		submarine.jamsuDo = Make("hull", submarine.gameObject);
		submarine.jamsuDo.AddComponent<Collider>();
		submarine.canon = Make("canon", submarine.jamsuDo);
		submarine.waterSplash = Make("splash", submarine.gameObject);
		RunCircles2 fighter = Add<Rigidbody>("enemyplane", levels[8]).gameObject.AddComponent<RunCircles2>();
		fighter.speedFactor = 40;
		fighter.waypoint = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			fighter.waypoint[i] = Make("waypoint" + i, levels[8]);
			fighter.waypoint[i].tag = "Waypoint";
			fighter.waypoint[i].AddComponent<Collider>();
			// Three waypoints at x 0, 300 and 600, at height 200 and z 500.
			fighter.waypoint[i].transform.position = new Vector3(i * 300, 200, 500);
		}
		GameObject turret = Make("turret", levels[9]);
		turret.AddComponent<WeaponController>().WeaponLists = weapons;
		turret.AddComponent<AILook>();

		// Four hidden landing areas, each with a Collider and a LandBox; Status reports them once
		// shown.
		other.newland = Enumerable.Range(0, 4).Select(i => Make("newland" + i, null, false)).ToArray();
		foreach (GameObject land in other.newland) {
			land.AddComponent<Collider>();
			land.AddComponent<LandBox>();
		}
		GameObject obstacle = Make("obstacle");
		obstacle.AddComponent<Collider>();
		obstacle.AddComponent<hit>();

		// The escorted plane flies 400 units at 50/s before it is within 200 of the ending camera.
		GameObject ending = Make("endingcamera");
		ending.transform.position = new Vector3(0, 100, 0);
		ending.AddComponent<Camera>().enabled = false;
		lookatend end = ending.AddComponent<lookatend>();
		end.count = other;
		end.planedead = Engine.Prefab(Make("planedead"));
		// A cargo plane is made only for levels outside 5 to 7; there end.plane stays null.
		if (GlovalScripts.Gv_LevelNum < 5 || GlovalScripts.Gv_LevelNum > 7) {
			end.plane = Make("cargoplane");
			// With no rotation it faces +z, so FlightSystem flies it straight toward the camera.
			end.plane.transform.position = new Vector3(0, 100, -600);
			end.plane.AddComponent<FlightSystem>();
			end.plane.AddComponent<DamageManager>();
			end.tyre = Make("tyre", end.plane, false);
		}
	}

	static void Frames (int count) {
		// Each frame is 0.02 s, so "frames 50" is one second at time scale 1; the run stops early
		// once a frame has loaded another scene.
		for (int i = 0; i < count && !menu; i++)
			Engine.Frame(0.02f);
	}

	/// <summary>
	/// Runs one typed command and gives the status line that follows it.
	/// </summary>
	public static string Do (string line) {
		// Empty entries are dropped, so repeated spaces never make empty words.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A name may hold spaces ("Jet Plane"): it runs to the end, or to the damage of a hit.
		string command = w.Length > 0 ? w[0] : "";
		// For "hit Jet Plane 30" the words are hit, Jet, Plane, 30, and taking 4 - 2 after the
		// first gives "Jet Plane"; an empty line gives command "" and an empty name, which reaches
		// the help text.
		string name = string.Join(" ", w.Skip(1).Take(w.Length - (command == "hit" ? 2 : 1)));
		try {
			switch (command) {
			case "frames":
				Frames(int.Parse(w[1]));
				break;
			case "key":
				KeyCode key = Enum.Parse<KeyCode>(w[1]);
				Engine.held.Add(key);
				// pressed is cleared at the end of the first frame, so GetKeyDown is true for one
				// frame while GetKey stays true for all N.
				Engine.pressed.Add(key);
				Frames(int.Parse(w[2]));
				Engine.held.Remove(key);
				break;
			case "click":
				UnityEngine.Object ui = UnityEngine.Object.FindObjectOfType(typeof(GameUI));
				MethodInfo button = typeof(GameUI).GetMethod(w[1]);
				// Every parameter gets the same third word, or its default when there is none,
				// converted to the parameter's type: "click SetMode 2" passes the int 2.
				button.Invoke(ui, button.GetParameters().Select(p => Convert.ChangeType(w.Length > 2 ? w[2] : p.DefaultValue, p.ParameterType)).ToArray());
				break;
			case "slider":
				other.speedslider.value = float.Parse(w[1]);
				break;
			case "touch":
				// Sends OnTriggerEnter, with the jet's Collider, to each component of the named
				// active object, standing in for the jet flying into it.
				GameObject.Find(name).SendMessage("OnTriggerEnter", GameObject.Find("Jet Plane").collider);
				break;
			case "hit":
				// The last word is the damage: "hit enemy1 100" takes a default 100 HP to 0,
				// leaves a sinking copy and destroys the ship at this command's EndFrame.
				GameObject.Find(name).SendMessage("ApplyDamage", float.Parse(w[w.Length - 1]));
				break;
			case "show":
				// Searches every object in the scene rather than using Find, so hidden objects can
				// be shown too; prefabs are not found.
				GameObject g = Engine.objects.Find(o => o.name == name);
				Console.WriteLine(name + " at " + g.transform.position + " turned " + g.transform.eulerAngles + (g.activeInHierarchy ? " shown" : " hidden"));
				break;
			default:
				Console.WriteLine("commands: frames N, key K N, click NAME [ARG], slider V, touch NAME, hit NAME DAMAGE, show NAME, quit");
				break;
			}
		} catch (Exception e) {
			// Errors from methods run through reflection arrive wrapped, so the inner message is
			// the useful one.
			Console.WriteLine("could not do \"" + line + "\": " + (e.InnerException ?? e).Message);
		}
		// Ends the frame even when no frames ran, so a Destroy or scene load asked for by the
		// command takes effect before the status is read.
		Engine.EndFrame();
		return Status();
	}

	public static string Status () {
		if (menu)
			return "menu";
		// Either lookup may fail, when GameUI is inactive or the jet is destroyed, and then its
		// field shows "-".
		GameUI ui = (GameUI)UnityEngine.Object.FindObjectOfType(typeof(GameUI));
		FlightSystem flight = GameObject.Find("Jet Plane") ? GameObject.Find("Jet Plane").GetComponent<FlightSystem>() : null;
		// saved is the stored "Level" value, 0 when it was never set.
		return string.Format("t={0:0.00} level={1} mode={2} scale={3} shown=[{4}] message=\"{5}\" kills={6}/{7} clock={8} hp={9:0.00} speed={10} saved={11}",
			Time.time, GlovalScripts.Gv_LevelNum, ui ? ui.Mode.ToString() : "-", Time.timeScale, string.Join(",", shown.Where(n => GameObject.Find(n))),
			other.otherLabel.text, other.enemydestroy, other.levelenemycount, clock.text, hpslider.value, flight ? flight.Speed.ToString() : "-", PlayerPrefs.GetInt("Level"));
	}
}
