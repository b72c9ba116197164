using UnityEngine;

/// <summary>
/// Sets the static flag of the button that btnName names: the touch buttons hold theirs while
/// pressed, the versus buttons raise theirs on the press for NetWorkManager to handle.
/// </summary>
public class ControlButton : MonoBehaviour
{
    public string btnName;

    void OnPress(bool isPressed)
    {
        switch (btnName)
        {
        case "LeftButton":
            ControlsOfShip.leftPressed = isPressed;
            break;
        case "RightButton":
            ControlsOfShip.rightPressed = isPressed;
            break;
        case "LeftBrakeButton":
            ControlsOfShip.leftBrakePressed = isPressed;
            break;
        case "RightBrakeButton":
            ControlsOfShip.rightBrakePressed = isPressed;
            break;
        case "BoostButton":
            ControlsOfShip.boostPressed = isPressed;
            break;
        case "HostGame":
            NetWorkManager.startServer |= isPressed;
            break;
        case "Refresh":
            NetWorkManager.refreshHost |= isPressed;
            break;
        case "HostButton":
            NetWorkManager.hostButt |= isPressed;
            break;
        }
    }
}
