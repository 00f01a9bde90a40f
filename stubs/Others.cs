// Stand-ins for the other outside parts that the scripts name: a water renderer, a screen effect,
// the on-screen joystick, player and aeroplane controls, and the analytics call. None of them
// draws or moves anything.
using System.Collections.Generic;
using UnityEngine;

public class TasharenWater : MonoBehaviour {}

public class DesaturateEffect : MonoBehaviour {
	public float rampOffsetR;
}

public class TouchStick {
	public string name;
	public bool dynamicMode;
}

public class TouchController : MonoBehaviour {
	public List<TouchStick> sticks = new List<TouchStick>();
	public TouchStick GetStick (string name) { return sticks.Find(s => s.name == name); }
}

public class ETPlayer : MonoBehaviour {}

public class AeroplaneUserControl4Axis : MonoBehaviour {}

namespace SelteMex {
public static class MelrovikAds {
	/// <summary>
	/// Analytics: writes the screen's name to standard output.
	/// </summary>
	public static void logScreen (string screen) { System.Console.WriteLine("screen: " + screen); }
}
}
