/*
 * Switches between two gear states on a press. Each press plays the gear sound, swaps the sprite
 * and writes 1 or -1 to ControllerControl.Gear.
 */
using UnityEngine;
using UnityEngine.UI;
public class GearBox : MonoBehaviour
{
    public GearboxTransmission gearbox;
	public GameObject GearObject;
    int gear=0;
	public Sprite GearD;
    public Sprite GearZ;
	void Start()
	{
             // gearbox is read from the Canvas's VehicleMenu 0.2 seconds after Start, not in Start
             // itself.
             Invoke("Initialize",0.2f);
	}
    void Initialize()
    {
        gearbox = GameObject.Find("Canvas").GetComponent<VehicleMenu>().gearbox;
    }
	public void ChangeGear()
	{
		GearObject.GetComponent<AudioSource>().Play();
		// State 0 switches to GearZ and writes -1; state 1 switches back to GearD and writes 1.
		if (gear == 0)
		{ 
			gear=1;
			GearObject.GetComponent<Image>().sprite=GearZ;
			ControllerControl.Gear = -1;
		}
		else if (gear == 1)
		{	
			gear=0;
			ControllerControl.Gear = 1;
			GearObject.GetComponent<Image>().sprite=GearD;
		}
	}
}
