using UnityEngine;

public class CalculateOfPositionsWithColliders : MonoBehaviour {
	// life cycle variables
	public int indexNumber;
	// control racers to don't pass torus at same time
	public GameObject guiWrongWay;
	public int lap = 1;

	// waypoint controls
	private	Transform[] waypoints;
	public static int targetwaypoint;
	
	public static int positioning = 0;
	public static float[] positionValues ;
	private float[] sortedValues = new float[15];
	private float tempDistanceFromStart;
	private float distanceFromStart;
	private int i ;
	private int lengthOfPositionArray ;
	private int counter;
	private int nextWayP;
	private int prevWayP;
	public static bool wrongWay;
	private int k;
	private int j;
	private float tmp;
	private float pivot;

	void Awake(){
		guiWrongWay.SetActive (false);
		lap = 1;
		positioning = 0;
		// One slot per racer, indexed by indexNumber, so indexNumber must stay within 0..14.
		// Unused slots stay 0 and sort last.
		positionValues = new float[15];
	}

	void Start() {
		// The first ranking runs 5 s after start, then every 0.3 s.
		InvokeRepeating ("CalculatePosition", 5 ,0.3F);
		if (WaypointsController.waypoints != null)
		{
			waypoints = WaypointsController.waypoints;
			counter = waypoints.Length;
		} 
		else 
		{
			Debug.Log("Waypoints missing!!");
			return;
		}
		// set starting waypoint
		targetwaypoint = WaypointsController.startingGate;
		lengthOfPositionArray = 15;
	 }
	
	void Update() {

		// check if racers are on right way
		if (wrongWay) {
			guiWrongWay.SetActive(true);
		} else {
			guiWrongWay.SetActive(false);
		}
    }
	 
	// change to next waypoint
	private void SwitchWaypoint(int waypointN)
	{
		        targetwaypoint = waypointN + WaypointsController.gateStep;
				// The score grows by one per waypoint and by the waypoint count per lap: 20
				// waypoints, lap 2 and target 5 give 45.
				distanceFromStart = targetwaypoint + (counter * lap);
				// set distance from start and check what waypoint was passed by racers
				positionValues[indexNumber] = distanceFromStart;
				CheckWrongWay(waypointN);
		        // This wraps only after the score is stored, so the score keeps the unwrapped
		        // target.
		        if (targetwaypoint >= waypoints.Length)
		        {
		                lap++;
		                targetwaypoint = 0;
		        }
	
	}


	 void CheckWrongWay(int waypointN){
		 nextWayP = waypointN;

		 if (nextWayP != 0) {
			 if (nextWayP <= prevWayP) {
				wrongWay = true;
			 } else {
				wrongWay = false;
			 }
		 }
		  // Keeping one less lets the same waypoint be passed again without a warning. Waypoint 0
		  // never changes the flag.
		  prevWayP = nextWayP - 1;
	 }

	// sort values of racers positions from closest to the waypoints to the furthest (first = closes to first waypoint (finish torus) )
	private void CalculatePosition(){
		tempDistanceFromStart = distanceFromStart;
		// A copy is sorted, so every racer keeps its own slot. This sorts in descending order, so
		// index 0 is the leader and the rank is index + 1. On equal scores the loop keeps the last
		// match.
		positionValues.CopyTo(sortedValues, 0);
		QuickSort (sortedValues, 0, 14);
		for (i = 0 ; i < lengthOfPositionArray; i++) {
			if(sortedValues[i] == tempDistanceFromStart){
				positioning = (i+1);
			}
		
		}
	}

	private void QuickSort(float[] arr, int left, int right){
		k = left;
		j = right;
		pivot = arr[Mathf.RoundToInt((left + right) * 0.5f)];
		while(k <= j){
			while(arr[k] > pivot)k++;
			while(arr[j] < pivot)j--;
			if(k <= j){
				tmp = arr[k];
				arr[k] = arr[j];
				arr[j] = tmp;
				k++;
				j--;
			}
		}
		// k is a field that the left recursion overwrites, so the start of the right part is saved
		// first.
		int nextLeft = k;
		if(left < j)QuickSort(arr, left, j);
		if(nextLeft < right)QuickSort(arr, nextLeft, right);
	}

	void FinishRace() {
		CancelInvoke("CalculatePosition");
		Camera.main.audio.volume = 0.25f;
	}

}
