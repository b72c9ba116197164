using UnityEngine;

public class UnlockItem : MonoBehaviour {

	public GameObject lockCover;	// covers the menu item while its ship or track is locked

	// Sent by SaveMenuPreferences for an owned ship or an unlocked track.
	void Activate () {
		lockCover.SetActive(false);
	}
}
