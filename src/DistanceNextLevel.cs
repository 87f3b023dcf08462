/*
 * Tags its object as the level target. When the Car comes within AreaDistance with at least one
 * star left, it shows the win panel with StarSize stars and hides the HUD panel. The loaded flag
 * makes this happen only once.
 */
using UnityEngine;

public class DistanceNextLevel : MonoBehaviour
{
    ControllerControl ControllerControl;
	Transform CarTransform;
	GameObject targ;
    bool loaded;
	[HideInInspector]
	public int StarSize = 3;
	void Awake()
	{
	  gameObject.tag="Target";	
	}
	void Start()
	{
      ControllerControl=GameObject.Find("ControllerControl").GetComponent<ControllerControl>();
	}
	void Update()
	{
		// The search runs again every frame until a Car-tagged object exists.
		if(targ==null)
		{
			 targ=GameObject.FindWithTag("Car");
		}
		else
		{
         CarTransform=targ.transform;
		 if(Vector3.Distance(CarTransform.position,transform.position)<ManagerBase<GameManager>.Instance.AreaDistance&&!loaded)
			if(StarSize!=0)
			{
				ControllerControl.PanelWin.gameObject.SetActive(true);
				ControllerControl.Panel.SetActive (false);
				ControllerControl.PanelWin.SetStar(StarSize);
				loaded=true;
			}
		}
	}
}
