using UnityEngine;

public class WaypointsController : MonoBehaviour {

	public static Transform[] waypoints;	// the track's waypoints, in the order of its children
	public static int startingGate = 0;		// racers aim at the finish torus when the race starts
	public static int gateStep = 1;			// from a passed waypoint to the next target

	void Awake () {
		waypoints = new Transform[transform.childCount];
		for (int i = 0; i < waypoints.Length; i++) {
			waypoints[i] = transform.GetChild(i);
		}
	}
}
