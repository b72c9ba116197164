/*
 * Receives press events on its object and takes no action for them.
 */
using UnityEngine;

public class MoreGamesButton : MonoBehaviour {

    void OnPress(bool isPressed)
    {
    }
}
