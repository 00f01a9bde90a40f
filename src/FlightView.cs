/*
 * Keeps a list of cameras that AddCamera appends to, duplicates included.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlightView : MonoBehaviour {
	public List<Camera> Cameras = new List<Camera>();

	public void AddCamera (Camera cam) {
		Cameras.Add(cam);
	}
}
