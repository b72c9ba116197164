/*
 * Spins its object around the local Y axis at 20 degrees per second.
 */
using UnityEngine;

public class MenuShipRotate : MonoBehaviour {
    private float velocity = 20f;
	
	void Update () {
        this.transform.Rotate(0, velocity * Time.deltaTime, 0);
	}
}
