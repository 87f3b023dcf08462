/*
 * On every physics step, copies the wheel's clamped value into MobileInput as the steering value.
 */
using UnityEngine;
using UnityEngine.UI;
public class ControllerSteering : MonoBehaviour {

    public GameObject MobileInput;
	
    private MobileInput MobileInputSet;

    private SteeringWheel SteeringControl;

    void Start()
    {
        SteeringControl = GetComponent<SteeringWheel>();
        // MobileInput here is a GameObject field, and the component is fetched from it.
        MobileInputSet = MobileInput.GetComponent<MobileInput>();
    }

    void FixedUpdate()
    {
        MobileInputSet.SetSteer(SteeringControl.GetClampedValue);
    }
}
