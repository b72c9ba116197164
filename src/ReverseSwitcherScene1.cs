/*
 * Picks scene 1's layout from GameStats.twisty: 1 shows twisty1 only, 2 shows twisty2 with its
 * forward object, and 3 shows twisty2 with its reverse object.
 */
using UnityEngine;

public class ReverseSwitcherScene1 : MonoBehaviour {

    public GameObject twisty1;
    public GameObject twisty2;
    public GameObject twisty2Fwd;
    public GameObject twisty2Rev;
    
	// Use this for initialization
	void Awake () 
    {
        // Any other value leaves every object as the scene saved it.
        switch(GameStats.twisty)
        {
            case 1:
                twisty1.SetActive(true);
                twisty2.SetActive(false);
                twisty2Fwd.SetActive(false);
                twisty2Rev.SetActive(false);
            break;

            case 2:
                twisty1.SetActive(false);
                twisty2.SetActive(true);
                twisty2Fwd.SetActive(true);
                twisty2Rev.SetActive(false);
            break;

            case 3:
                twisty1.SetActive(false);
                twisty2.SetActive(true);
                twisty2Fwd.SetActive(false);
                twisty2Rev.SetActive(true);
            break;
        }
	}
}
