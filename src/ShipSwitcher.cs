using UnityEngine;

public class ShipSwitcher : MonoBehaviour {

    public GameObject[] ships;		// ship 1 to 6, picked by GameStats.shipSelected (0 to 5)
    public float normalSpeed;
    public float maxSpeed;
    public float androidTurnSpeed;
    public float opponentMinSpeed;
    public float opponentMaxSpeed;
    public float opponentMaxBoost;

	void Awake () 
    {
        // GameStats.shipSelected is read once in Awake, as ReverseSwitcher reads GameStats.reverse.
        for (int i = 0; i < ships.Length; i++)
        {
            ships[i].SetActive(i == GameStats.shipSelected);
        }
        ControlsOfShip.normalSpeed = normalSpeed;
        ControlsOfShip.maxSpeed = maxSpeed;
        ControlsOfShip.AndroidTurnSpeed = androidTurnSpeed;
        OpponentBehaviourWithColliderWaypoints.minSpeed = opponentMinSpeed;
        OpponentBehaviourWithColliderWaypoints.maxSpeed = opponentMaxSpeed;
        OpponentBehaviourWithColliderWaypoints.maxBoost = opponentMaxBoost;
	}
}
