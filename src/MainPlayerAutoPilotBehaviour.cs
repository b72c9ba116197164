/*
 * Steers a ship toward waypoints while ControlsOfShip.Autopilot is on. Start copies the waypoint
 * array and base speed from other classes. Update reads the current waypoint index, turns the
 * transform toward that waypoint by a smoothed yaw step and stores the steering angle. FixedUpdate
 * uses that angle to push the rigidbody and set its drag. The boost coroutine raises speed to
 * maxBoost for boostTime seconds.
 */
using UnityEngine;
using System.Collections;

public class MainPlayerAutoPilotBehaviour : MonoBehaviour {
    private int targetwaypoint;

    private float speed;
    public float speedSet;
    private float normalSpeed;
    private float maxBoost = 50f;
    public float boostTime = 2f;
    private bool onBoost;

    public float lateralForceMultiplier = 1.2f;

    public Transform[] waypoints;
    Vector3 targetHeading;
    void Awake()
    {
        // Awake runs before Start and Update, so the cached transform is ready when
        // UpdateWithTargetPosition first runs.
        thisTransform = transform;
    }

    void Start() {
        waypoints = WaypointsController.waypoints;
        speed = ControlsOfShip.normalSpeed;
        normalSpeed = speed;
        speedSet = speed;
    }

    void FixedUpdate() {
        if (ControlsOfShip.Autopilot)
        {
            rigidbody.AddRelativeForce(Vector3.forward * speed, ForceMode.Force);
            // Sideways force applies only when the waypoint is more than 6 degrees off the nose,
            // and pushes toward the sign of targetAngle.
            if (Mathf.Abs(targetAngle) > 6f)
            {
                rigidbody.AddRelativeForce(new Vector3(Mathf.Sign(targetAngle), 0, 0) * (speed * lateralForceMultiplier), ForceMode.Force);
            }

            if (Mathf.Abs(targetAngle) > 30f)
            {
                // Drag grows with speed on sharp turns; a speed of 20 gives drag 3.
                rigidbody.drag = speed * 0.15f;
            }
            else
            {
                rigidbody.drag = 1f;
            }
        }
    }

    void Update() {
        if (ControlsOfShip.Autopilot)
        {
            targetwaypoint = CalculateOfPositionsWithColliders.targetwaypoint;
            targetHeading = waypoints[targetwaypoint].position;
            UpdateWithTargetPosition(targetHeading);
            if (onBoost)
            {
                StartCoroutine(boost());
            }
        }
    }

    private IEnumerator boost() {
        speed = maxBoost;
        yield return new WaitForSeconds(boostTime);
        onBoost = false;
        speed = normalSpeed;
    }
    private float steerMaxAngle = 180;
    private float smooth = 0.15f;
    private Transform thisTransform;
    private float turn;
    private Vector3 relativeTarget;
    private float targetAngle;
    public static float yAngle;
    private float yVelocity = 0.0F;

    void UpdateWithTargetPosition(Vector3 target)
    {
        this.relativeTarget = this.thisTransform.InverseTransformPoint(target);
        // Atan2(x, z) measures from the forward axis: a target directly right gives 90 degrees,
        // directly behind gives 180.
        this.targetAngle = Mathf.Atan2(this.relativeTarget.x, this.relativeTarget.z);
        this.targetAngle *= Mathf.Rad2Deg;
        this.targetAngle = Mathf.Clamp(this.targetAngle, -this.steerMaxAngle, this.steerMaxAngle);
        // Damping from 0 each frame turns only part of the remaining angle per frame.
        yAngle = Mathf.SmoothDampAngle(0, this.targetAngle, ref this.yVelocity, this.smooth);
        this.thisTransform.Rotate(0, yAngle, 0);
    }
}
