/*
 * On press down, opens iTunesStoreLink on iPhone players and playStoreLink on every other
 * platform.
 */
using UnityEngine;

public class LinkWeb : MonoBehaviour
{
    public string playStoreLink;
    public string iTunesStoreLink;

    void OnPress(bool isPressed)
    {
        // Release events are skipped, so one tap opens one link.
        if (isPressed)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Application.OpenURL(iTunesStoreLink);
            }
            else
            {
                Application.OpenURL(playStoreLink);
            }
        }
    }
}
