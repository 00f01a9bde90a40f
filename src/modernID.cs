/*
 * Holds two display flags and has no behaviour of its own.
 */
using UnityEngine;

public class modernID : MonoBehaviour {
	public bool CrossHairShowFalg;
	public bool IndiCatDontShowFlag;
}
