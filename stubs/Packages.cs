// Stand-ins for the outside packages that src/ calls, called members only: vehicle-physics input
// (MobileInput, GearboxTransmission, VehicleMenu), steering-wheel UI (SteeringWheel) and the ad
// banner (AdmobVNTIS, which fetches and shows nothing).
using UnityEngine;

public class MobileInput : MonoBehaviour
{
    public float steer;
    public bool boost;

    public void SetSteer(float value) { steer = value; }

    public void SetBoost(bool value) { boost = value; }
}

public class GearboxTransmission : MonoBehaviour { }

public class VehicleMenu : MonoBehaviour
{
    public GearboxTransmission gearbox;
}

// Dragging the wheel sets angle; the clamped value is the angle over its maximum, within -1..1.
public class SteeringWheel : MonoBehaviour
{
    public float angle;
    public float maximumSteeringAngle = 200;

    public float GetClampedValue { get { return Mathf.Clamp(angle / maximumSteeringAngle, -1, 1); } }
}

public class AdmobVNTIS : MonoBehaviour
{
    public bool bannerShown;

    public void showBanner() { bannerShown = true; }

    public void hideBanner() { bannerShown = false; }
}
