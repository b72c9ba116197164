/*
 * Turns its object around local Y at 20 degrees each second, independent of frame rate.
 */
using UnityEngine;

public class ObjectRotate : MonoBehaviour
{
    private float velocity = 20f;

    void Update()
    {
        transform.Rotate(0, velocity * Time.deltaTime, 0);
    }
}
