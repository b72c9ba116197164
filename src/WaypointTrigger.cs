using UnityEngine;

public class WaypointTrigger : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		int index = System.Array.IndexOf(WaypointsController.waypoints, transform);
		other.gameObject.SendMessage("SwitchWaypoint", index, SendMessageOptions.DontRequireReceiver);
		// Waypoint 0 is the finish torus: it starts the chrono and counts a lap.
		if (index == 0) {
			other.gameObject.SendMessage("StartCrono", SendMessageOptions.DontRequireReceiver);
			if (GameStats.RaceModeSelected == 2) {
				other.gameObject.SendMessage("AddTimeTrialModeLap", SendMessageOptions.DontRequireReceiver);
			} else {
				other.gameObject.SendMessage("AddRaceModeLap", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
