using UnityEngine;

public class ShipTilt : MonoBehaviour {

	public static bool playJump;		// set by HoverAndJumpingBehaviour.JumpAnimations
	public static bool playAfterJump;
	private float rollVelocity = 0.0F;
	private Transform thisTransform;
	private float maxAngle = -20f;
	private float smooth = 0.2f;
	private float targetRoll;

	void Awake () {
		thisTransform = transform;
	}

	void Update () {
		// Rolls against the turn, as OpponentShipTilt does for the opponents.
		targetRoll = Mathf.Clamp(ControlsOfShip.turn, -1.5f, 1.5f) * maxAngle;
		thisTransform.localEulerAngles = new Vector3(0, 0, Mathf.SmoothDampAngle(thisTransform.localEulerAngles.z, targetRoll, ref rollVelocity, smooth));
		if (playJump) {
			animation.Play("Jump");
		}
		if (playAfterJump) {
			animation.Play("AfterJump");
		}
	}
}
