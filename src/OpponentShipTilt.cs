using UnityEngine;

public class OpponentShipTilt : MonoBehaviour {
    private float yVelocity = 0.0F;
    private Transform thisTransform;
    private float maxAngle = -20f;
    private float smooth = 0.2f;
    private float inputAngle;
    private float cacca;
    private float cacca2;

    void Awake()
    {
        thisTransform = transform;
    }

    // Update is called once per frame
    void Update () {
        cacca = OpponentBehaviourWithColliderWaypoints.yAngle;
        // A clamp of ±1.5 times -20 limits the roll to ±30 degrees, leaning against the turn.
        cacca2 = Mathf.Clamp(cacca,-1.5f, 1.5f);
        inputAngle = cacca2 * maxAngle;
        // SmoothDampAngle handles the 0/360 wrap of the stored roll.
        thisTransform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDampAngle(thisTransform.localEulerAngles.z, inputAngle, ref this.yVelocity, smooth));
    }
}
