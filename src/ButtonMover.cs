/*
 * Restores this object's local position from PlayerPrefs keys made from btnName plus "X" and "Y",
 * and saves the position again when a press is released. Pressing sends OtherSet(true) to otherPos
 * so that it mirrors its own otherPos each frame. Releasing sends OtherSet(false) and then SetPos,
 * so the partner stops mirroring and saves its own position.
 */
using UnityEngine;

public class ButtonMover : MonoBehaviour
{
    private bool otherActive;
    private Vector3 pos;
    private float posX;
    private float posY;
    private Transform thisTransf;
    public string btnName;
    public GameObject otherPos;

    private void Awake()
    {
        thisTransf = transform;
        posX = PlayerPrefs.GetFloat(this.btnName + "X");
        posY = PlayerPrefs.GetFloat(this.btnName + "Y");
        // GetFloat returns 0 for a missing key, so an x of exactly 0 counts as nothing saved and
        // keeps the scene position.
        if (posX != 0f)
        {
            thisTransf.localPosition = new Vector3(posX, posY, 0f);
        }
    }

    private void Update()
    {
        if (this.otherActive)
        {
            // The x is negated and y copied: a partner at (120, -40) puts this at (-120, -40).
            thisTransf.localPosition = new Vector3((0 - otherPos.transform.localPosition.x), otherPos.transform.localPosition.y, 0f);
        }
    }

    private void OnPress(bool isPressed)
    {
        if (isPressed && otherPos != null)
        {
            otherPos.SendMessage("OtherSet", true, SendMessageOptions.DontRequireReceiver);
        }
        if (!isPressed)
        {
            this.pos = thisTransf.localPosition;
            PlayerPrefs.SetFloat(this.btnName + "X", pos.x);
            PlayerPrefs.SetFloat(this.btnName + "Y", pos.y);
            if (otherPos != null)
            {
                otherPos.SendMessage("OtherSet", false, SendMessageOptions.DontRequireReceiver);
                otherPos.SendMessage("SetPos", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    private void OtherSet(bool activate)
    {
        this.otherActive = activate;
    }

    private void SetPos()
    {
        PlayerPrefs.SetFloat(this.btnName + "X", this.thisTransf.localPosition.x);
        PlayerPrefs.SetFloat(this.btnName + "Y", this.thisTransf.localPosition.y);
    }
}
