/*
 * Drives an AI racer along the shared waypoint list: Update turns it toward the target waypoint,
 * FixedUpdate pushes it forward with sideways force and drag on sharp turns, and SwitchWaypoint
 * advances the target and records race progress for ranking. Nothing moves until
 * ControlsOfShip.gameStart is true.
 */
using UnityEngine;
using System.Collections;

public class OpponentBehaviourWithColliderWaypoints : MonoBehaviour
{
	public bool debug;
	public int indexNumber;
	public int targetwaypoint;
	public int lap;
	public static float minSpeed;
	public static float maxSpeed;
    private float normalSpeed;
	public static float maxBoost;
    public float minSpeedSet;
    public float maxSpeedSet;
    public float maxBoostSet;
	public float speedSet;
	public bool onBoost;
	private int boosts;
	
	private float lateralForceMultiplier = 1.2f;
    private float boostTime = 2f;
	private Transform[] waypoints;
	private Vector3 targetHeading;
	private float turn;
	private bool gameStart;
	private float speed;
	private Vector3 relativeTarget;
	private float steerMaxAngle = 180f;
	private float targetAngle;
	private float smooth;
	private float yVelocity;
	public float distanceFromStart;
	private int counter;
	public static float yAngle;
	
	private Transform thisTransform;
	private Rigidbody thisRigidbody;
	private float distFromNextWaypoint;
	
	
	void Awake ()
	{
		thisTransform = transform;
		thisRigidbody = rigidbody;
		
		gameStart = false;
		lap = 1;
	}
	
	void Start ()
	{
		// CutSpeed first runs after 5 seconds, then every 20; each call takes 3 off normalSpeed,
		// so a start of 40 falls to 37, then 34.
		InvokeRepeating("CutSpeed", 5f, 20f);
		
		yAngle = 0;
		
		if (WaypointsController.waypoints != null)
		{
			waypoints = WaypointsController.waypoints;
			counter = waypoints.Length;
		} 
		
		else 
		{
			Debug.Log ("Waypoints missing!!");
			return;
		}
		
		smooth = Random.Range (0.15f, 0.25f);
        normalSpeed = Random.Range(minSpeed, maxSpeed);
        speed = normalSpeed;
		targetwaypoint = WaypointsController.startingGate;
        minSpeedSet = minSpeed;
        maxSpeedSet = maxSpeed;
        maxBoostSet = maxBoost;
	}

	void FixedUpdate ()
	{
		if (gameStart) 
		{
			thisRigidbody.AddRelativeForce (Vector3.forward * speed);

			// Beyond 6 degrees off target a sideways push toward it is added; at speed 40 it is
			// 48.
			if (Mathf.Abs (targetAngle) > 6) 
			{
				thisRigidbody.AddRelativeForce (new Vector3 (Mathf.Sign (targetAngle), 0, 0) * (speed * lateralForceMultiplier));
			}

			// Past 30 degrees drag grows with speed, so speed 40 gives drag 6; otherwise drag
			// stays 1.
			if (Mathf.Abs (targetAngle) > 30) 
			{
				thisRigidbody.drag = speed * 0.15f;
			} 

			else
            {
				thisRigidbody.drag = 1f;
			}
		}
	}

	void Update ()
	{
		targetHeading = waypoints[targetwaypoint].position;
        
		if (gameStart)
		{
			UpdateWithTargetPosition (targetHeading);
		}

		if (!gameStart && ControlsOfShip.gameStart)
        {
			gameStart = true;
		}

		// Speed is rebuilt from normalSpeed or maxBoost every frame, so a value written elsewhere
		// lasts only until the next Update.
		if (onBoost) 
		{
			speed = maxBoost;
		} 
		
		else 
        {
			speed = normalSpeed;
		}

		speedSet = speed;

		// A hidden opponent shows again once it is back in the main camera's view.
		if (!renderer.enabled)
		{
			Vector3 view = Camera.main.WorldToViewportPoint(thisTransform.position);
			renderer.enabled = view.z > 0 && view.x >= 0 && view.x <= 1 && view.y >= 0 && view.y <= 1;
		}
	}
	
	IEnumerator boost() 
	{
		onBoost = true;
		boosts++;
		yield return new WaitForSeconds (boostTime);
		// Only the last arrow's boost ends it.
		if (--boosts == 0)
		{
			onBoost = false;
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "turboArrow") 
		{
			StartCoroutine(boost ());
		}
	}
	
	void SwitchWaypoint (int waypointN)
	{
		// Progress is stored before the lap wraps: with 20 waypoints, lap 1, gateStep 1 and
		// waypoint 19 it stores 40, then sets lap 2 and target 0, so the next gate stores 41.
		targetwaypoint = waypointN + WaypointsController.gateStep;
		distanceFromStart = targetwaypoint + counter * lap;
		CalculateOfPositionsWithColliders.positionValues[indexNumber] = distanceFromStart;
		
		if (targetwaypoint >= waypoints.Length) 
		{
			lap ++;
			targetwaypoint = 0;
		}
	}
	
	void UpdateWithTargetPosition (Vector3 target)
	{
		relativeTarget = thisTransform.InverseTransformPoint(target);
		
		// Atan2 of local x over z gives the signed heading error, positive when the target lies to
		// the right.
		targetAngle = Mathf.Atan2(relativeTarget.x, relativeTarget.z);
		targetAngle *= Mathf.Rad2Deg;
		targetAngle = Mathf.Clamp (targetAngle, -steerMaxAngle, steerMaxAngle);
		
		// Damping from 0 each frame makes yAngle a per-frame turn step, not a heading; the field
		// is static and shared by all opponents.
		yAngle = Mathf.SmoothDampAngle(0, targetAngle, ref yVelocity, smooth);	

		thisTransform.Rotate(0, yAngle, 0);
		
		if (debug)
		{
			Debug.Log (yAngle);
		}
	}

    void OnBecameInvisible()
    {
        // The renderer is switched off once no camera sees the opponent. Update switches it back on
        // when the opponent is in view again.
        renderer.enabled = false;
    }

    void CutSpeed()
    {
        normalSpeed -= 3;
        speed = normalSpeed;
    }
}
