/*
 * On scene load, activates the forward or reverse object to match GameStats.reverse, which
 * SwitchLevel sets before loading.
 */
using UnityEngine;

public class ReverseSwitcher : MonoBehaviour {

    public GameObject forward;
    public GameObject reverse;
	// Use this for initialization
	void Awake () 
    {
        if (!GameStats.reverse)
        {
            forward.SetActive(true);
            reverse.SetActive(false);
        }

        else
        {
            forward.SetActive(false);
            reverse.SetActive(true);
        }
	}
}
