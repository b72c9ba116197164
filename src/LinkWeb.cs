using UnityEngine;

public class LinkWeb : MonoBehaviour
{
    public string playStoreLink;
    public string iTunesStoreLink;

    void OnPress(bool isPressed)
    {
        // The store page opens on press only, not on release.
        if (isPressed)
        {
            Application.OpenURL(playStoreLink);
        }
    }
}
