/*
 * Holds a cockpit camera and a display flag, with no behaviour.
 */
using UnityEngine;

public class Indicator : MonoBehaviour {
	public Camera CockpitCamera;
	public bool IndiCatDontShowFlag;
}
