/*
 * Rolls an opponent ship around its local z axis according to the yaw step published by
 * OpponentBehaviourWithColliderWaypoints, easing toward that roll.
 */
using UnityEngine;

public class OpponentShipTilt : MonoBehaviour {
    private float rollVelocity = 0.0F;
    private Transform thisTransform;
    private float maxAngle = -20f;
    private float smooth = 0.2f;
    private float inputAngle;

    void Awake()
    {
        thisTransform = transform;
    }

    // Update is called once per frame
    void Update () {
        // The clamp keeps the roll within 30 degrees either way; a yaw step of 1 gives -20
        // degrees.
        inputAngle = Mathf.Clamp(OpponentBehaviourWithColliderWaypoints.yAngle, -1.5f, 1.5f) * maxAngle;
        thisTransform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDampAngle(thisTransform.localEulerAngles.z, inputAngle, ref this.rollVelocity, smooth));
    }
}
