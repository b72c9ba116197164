using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps the racer a fixed height above whatever the ray hits below it and tilts it to match that
/// surface. A ray miss counts as being airborne.
/// </summary>
public class HoverAndJumpingBehaviour : MonoBehaviour {
	
	private float distanceToGround = 1.5f;	// the distance the racer hovers above the ground
	private float smoothAlign = 6.5f;		// effect control for banking the racer left/right
	private float downForce = 40f;			// some extra downforce for the racer when jump
	public bool jumping;					// are we jumping or do we have ground contact?
	public bool touchDown;					// jump animation controll
	private float rayDistance = 4f;			// the distance for the ray to detect collision objects
	public LayerMask layerMask;				// layer for collision ray
	
	private Transform thisTransform;
	private Rigidbody thisRigidbody;
	
	private Ray ray;
	private Vector3 surfaceNormal;			// the hit normal calculated by the hit ray
	private Vector3 castedPoint;			// the point the ray hits on a surface
	private Vector3 myForward; 				// current own forward vector
	private Quaternion targetRotation;		// the target rotation calcultaed by castet normal
	private Quaternion rotateTo;			// slerped rotation towards target rotation
    private Vector3 myNormal;
	private float distance;		
	private RaycastHit hit;
	private Vector3 relativeSurface;
	
    public static bool activateGame;

	void Awake()
	{
        // This flag is static, so every load of this script stops all racers until other code sets
        // it to true again.
        activateGame = false;
        
        thisTransform = transform;
		thisRigidbody = rigidbody;
        
		myNormal = thisTransform.up;
		touchDown = true;
	}

	void FixedUpdate ()
	{

		if (jumping)
		{
			// The extra downforce is added in FixedUpdate so it is applied once per physics step,
			// whatever the frame rate.
			thisRigidbody.AddForce(Vector3.down * downForce);
		}
	}

	void Update ()
	{
		if (activateGame)
		{
			CastRay();
			Hover(castedPoint, distanceToGround);
			ApplyJumpBehaviour();
		}
		
	}

	void CastRay ()
	{
		// The ray is cast along the racer's own down, not world down, so it follows walls and
		// loops. On a miss, distance and castedPoint keep the last hit's values.
		if (Physics.Raycast (thisTransform.position, -myNormal, out hit, rayDistance, layerMask.value))
		{   
			surfaceNormal = hit.normal;
			distance = hit.distance;
			castedPoint = hit.point;
			
			// Crossing right with the surface normal gives a forward that lies in the surface, so
			// the heading is kept while up becomes the normal.
			myForward = Vector3.Cross (thisTransform.right, surfaceNormal);
			targetRotation = Quaternion.LookRotation (myForward, surfaceNormal);
			// Each frame closes a share of the remaining tilt, about 0.11 at 60 fps (0.0167 *
			// 6.5).
			rotateTo = Quaternion.Lerp(thisTransform.rotation, targetRotation, Time.deltaTime * smoothAlign);
			thisTransform.rotation = rotateTo;
            myNormal = thisTransform.up;
		}
	}

	void Hover (Vector3 target, float distanceFrom)
	{
		relativeSurface = thisTransform.InverseTransformPoint(target);
		
		if (!jumping)
		{
			// When close to the ground and slow (speed under about 3.16, since sqrMagnitude is
			// under 10), the racer is eased up by the gap per second instead of snapping.
			if (distance < distanceToGround && thisRigidbody.velocity.sqrMagnitude < 10 && hit.collider != null)
			{
				thisTransform.Translate(Vector3.up * (distanceToGround - distance) * Time.deltaTime, Space.Self);
			}

			else
			{
				// relativeSurface.y is the hit point's local height, for example -2.0, so this
				// moves the racer by -0.5 to sit exactly 1.5 above it.
				thisTransform.Translate(0, relativeSurface.y + distanceFrom, 0, Space.Self);
			}
		}
	}

	void ApplyJumpBehaviour ()
	{
		// On a miss, Raycast leaves hit with a null collider.
		if (hit.collider == null) 
		{
			jumping = true;
			touchDown = false;
		}

		// touchDown is not restored here. Only the landing case of JumpAnimations sets it back.
		if (distance < distanceToGround && hit.collider != null)
		{
			jumping = false;
		}
	}

	IEnumerator JumpAnimations (int type)
	{
		switch (type)
		{
		case 0:
			ShipTilt.playJump = false;
			ShipTilt.playAfterJump = false;
			break;

		case 1:
			ShipTilt.playJump = true;
			ShipTilt.playAfterJump = false;
			break;

		case 2:
			ShipTilt.playJump = false;
			ShipTilt.playAfterJump = true;
			yield return new WaitForSeconds (0.7f);
			touchDown = true;
			break;

		}
	}
}
