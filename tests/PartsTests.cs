/*
 * Drives single game scripts outside any scene: each test builds bare objects with Make and Child,
 * steps the engine in fixed 0.02 s frames through Run, and checks positions, flags and lifetimes
 * at chosen times. Because PartsTests derives from Play, static values that a test changes, such
 * as the speed multiplier, are set back before the next test.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Single scripts, each on an object of its own, run frame by frame by the engine.
/// </summary>
public class PartsTests : Play {
	static void Run (float seconds) {
		// Counts frames from zero in 0.02 s steps. The 0.001 slack keeps float drift in t from
		// adding a frame, so Run(0.02f) gives one frame, Run(0.1f) five and Run(2) a hundred.
		for (float t = 0; t < seconds - 0.001f; t += 0.02f)
			Engine.Frame(0.02f);
	}

	static T Make<T> (string name, Vector3 position) where T : Component {
		GameObject g = new GameObject(name);
		g.transform.position = position;
		// The rigidbody and collider go on before the script, so both are already attached when it
		// is added and tests can read the script's rigidbody directly.
		g.AddComponent<Rigidbody>();
		g.AddComponent<Collider>();
		return g.AddComponent<T>();
	}

	static GameObject Child (string name, Component parent, bool active) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		g.SetActive(active);
		g.AddComponent<Collider>();
		return g;
	}

	[Fact]
	public void MissileFliesDownThenSkimsTheWaterLevel () {
		ARA missile = Make<ARA>("missile", new Vector3(0, 10, 0));
		missile.AraWater = Child("water", missile, false);
		Run(0.02f);
		Assert.Equal(0.6f, missile.transform.position.z, 3);
		missile.transform.position = new Vector3(0, 1, 0);
		missile.transform.eulerAngles = new Vector3(30, 0, 0);
		// Placed low and pitched 30 degrees, the missile is expected within one frame to stop
		// using gravity, show its water child and level its heading.
		Run(0.02f);
		Assert.False(missile.rigidbody.useGravity);
		Assert.True(missile.AraWater.activeSelf);
		Assert.Equal(0, missile.transform.forward.y, 3);
		Run(0.02f);
		float z = missile.transform.position.z;
		Assert.Equal(2, missile.transform.position.y);
		Run(0.02f);
		Assert.Equal(z + 4.6f, missile.transform.position.z, 3);
		// The previous frame moved the missile 4.6 along z. With the static multiplier at 4, the
		// next frame brings the total to 16.6, or 12 more, and Play's constructor restores the
		// multiplier for later tests.
		FlightSystem.speedmultiplier = 4;
		Run(0.02f);
		Assert.Equal(z + 16.6f, missile.transform.position.z, 3);
	}

	[Fact]
	public void BombLeavesItsParentAndFliesUntilItIsDown () {
		GameObject plane = new GameObject("plane");
		bombbulldet bomb = Make<bombbulldet>("bomb", new Vector3(0, 0.5f, 0));
		bomb.transform.parent = plane.transform;
		bomb.transform.eulerAngles = new Vector3(90, 0, 0);
		Run(0.02f);
		// Pitched 90 degrees, the bomb's forward points down, so one frame both clears its parent
		// and takes it from 0.5 to -0.1. Five more frames leave it there.
		Assert.Null(bomb.transform.parent);
		Assert.Equal(-0.1f, bomb.transform.position.y, 3);
		Run(0.1f);
		Assert.Equal(-0.1f, bomb.transform.position.y, 3);
	}

	[Fact]
	public void SinkingShipTiltsShowsItsEffectsAndGoes () {
		GameObject fleet = new GameObject("fleet");
		Enemyshipdown ship = Make<Enemyshipdown>("ship", Vector3.zero);
		ship.transform.parent = fleet.transform;
		ship.rigidbody.isKinematic = true;
		ship.pat1 = Child("fire", ship, false);
		ship.pat2 = Child("smoke", ship, false);
		// Counting from the start: by 2 s the ship is detached, slightly tilted and the fire is
		// hidden. By 5 s the fire shows, and by 15 s the smoke shows with physics on and 20 to 45
		// degrees of tilt. By 20.1 s the ship is destroyed.
		Run(2);
		Assert.Null(ship.transform.parent);
		Assert.InRange(ship.transform.eulerAngles.x, 0.1f, 5);
		Assert.False(ship.pat1.activeSelf);
		Run(3);
		Assert.True(ship.pat1.activeSelf);
		Assert.False(ship.pat2.activeSelf || !ship.rigidbody.isKinematic);
		Run(10);
		Assert.True(ship.pat2.activeSelf && !ship.rigidbody.isKinematic);
		Assert.InRange(ship.transform.eulerAngles.x, 20, 45);
		Run(5.1f);
		// A destroyed Unity object compares as false, which is how these tests check that it went.
		Assert.False(ship);
	}

	[Fact]
	public void SubmarineSinksWaitsRisesAndStaysUp () {
		jamsuhamGo sub = Make<jamsuhamGo>("submarine", Vector3.zero);
		sub.jamsuDo = Child("hull", sub, true);
		sub.canon = Child("canon", sub, true);
		sub.waterSplash = Child("splash", sub, true);
		// Setting this flag starts the sequence. By 5.1 s the hull collider, cannon and splash are
		// off, and by 6.6 s the hull sits 19 to 30 units down. By 12.6 s it is back above -1 with
		// all three on, and jamDown turns true only between 30.6 s and 31.6 s.
		sub.countuptimefalg = true;
		Run(5.1f);
		Assert.False(sub.jamsuDo.collider.enabled || sub.canon.activeSelf || sub.waterSplash.activeSelf);
		Run(1.5f);
		Assert.InRange(sub.jamsuDo.transform.localPosition.y, -30, -19);
		Assert.True(sub.countTimeflag);
		Run(6);
		Assert.True(sub.jamsuDo.collider.enabled && sub.canon.activeSelf && sub.waterSplash.activeSelf);
		Assert.True(sub.jamsuDo.transform.localPosition.y > -1);
		Run(18);
		Assert.False(sub.jamDown);
		Run(1);
		Assert.True(sub.jamDown);
	}

	[Fact]
	public void EnemyPlaneGoesRoundItsWaypoints () {
		RunCircles2 plane = Make<RunCircles2>("enemyplane", Vector3.zero);
		plane.speedFactor = 10;
		plane.waypoint = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			plane.waypoint[i] = new GameObject("waypoint" + i);
			plane.waypoint[i].tag = "Waypoint";
			plane.waypoint[i].AddComponent<Collider>();
			plane.waypoint[i].transform.position = new Vector3(i * 10, 0, 10);
		}
		Run(0.02f);
		Assert.Equal(10, plane.rigidbody.velocity.z, 3);
		for (int i = 1; i <= 3; i++) {
			// Entering waypoint i-1 moves the target to i % 3, giving 1, 2 and then back to 0. The
			// plane's x velocity must then point at that next waypoint, scaled by speedFactor.
			plane.gameObject.SendMessage("OnTriggerEnter", plane.waypoint[i - 1].collider);
			Vector3 to = (plane.waypoint[i % 3].transform.position - plane.transform.position).normalized * 10;
			Assert.Equal(to.x, plane.rigidbody.velocity.x, 3);
			Assert.Equal(i % 3, plane.currentWaypoint);
		}
		// With destroy set, passing the waypoints removes the plane, and EndFrame applies the
		// pending destroy before the check.
		plane.destroy = true;
		for (int i = 0; i < 3; i++)
			plane.gameObject.SendMessage("OnTriggerEnter", plane.waypoint[i].collider);
		Engine.EndFrame();
		Assert.False(plane);
	}

	[Fact]
	public void DebrisGetsOneRandomUpwardImpulse () {
		PocBalScript debris = Make<PocBalScript>("debris", Vector3.zero);
		Run(0.1f);
		Vector3 force = debris.rigidbody.force;
		Assert.InRange(force.y, 1000, 3499);
		Assert.InRange(force.x, -1000, 999);
		Assert.InRange(force.z, -1000, 999);
	}

	[Fact]
	public void ExplosionFacesItsPointAndExpires () {
		lookat effect = Make<lookat>("explosion", Vector3.zero);
		effect.lookatpos = new Vector3(10, 0, 0);
		Run(0.02f);
		Assert.Equal(1, effect.transform.forward.x, 3);
		Run(2.9f);
		Assert.True(effect);
		Run(0.2f);
		Assert.False(effect);
	}

	[Fact]
	public void TweensReplayFromTheirStartEachTimeTheObjectIsShown () {
		GameObject sprite = new GameObject("sprite");
		GameObject panel = new GameObject("panel");
		// The panel sits at x 100, so the localPosition checks show that the tween works in the
		// parent's space and restarts at 0.
		panel.transform.position = new Vector3(100, 0, 0);
		sprite.transform.parent = panel.transform;
		sprite.SetActive(false);
		sprite.AddComponent<UnityEngine.UI.Image>();
		TweenPosition move = sprite.AddComponent<TweenPosition>();
		move.to = new Vector3(10, 0, 0);
		TweenScale pop = sprite.AddComponent<TweenScale>();
		pop.to = Vector3.one;
		pop.duration = 0.5f;
		sprite.AddComponent<PlayTween>();
		for (int shown = 0; shown < 2; shown++) {
			sprite.SetActive(true);
			Assert.Equal(0, sprite.transform.localPosition.x);
			Assert.Equal(0, sprite.transform.localScale.x);
			Run(0.5f);
			// Half a second in, the move is halfway to 10, while the 0.5 s scale tween has already
			// finished at 1.
			Assert.Equal(5, sprite.transform.localPosition.x, 3);
			Assert.Equal(1, sprite.transform.localScale.x, 3);
			Run(0.5f);
			Assert.Equal(10, sprite.transform.localPosition.x, 3);
			sprite.SetActive(false);
		}
		// Without an image the tweens replay all the same.
		Object.Destroy(sprite.GetComponent<UnityEngine.UI.Image>());
		// A frame passes so the destroyed image is gone before the sprite is shown again.
		Run(0.02f);
		sprite.SetActive(true);
		Run(0.5f);
		Assert.Equal(5, sprite.transform.localPosition.x, 3);
	}
}
