/*
 * Builds one button per mission of the level manager's active level each time the object is
 * enabled, and hides LevelBase while they are shown. Each button shows its index, lights stars
 * from LevelManager.Inside and is tinted blue when that mission is not available. A click on an
 * available mission hides the ad banner, records the mission index and loads the scene named after
 * the button. Back destroys the buttons and restores LevelBase, so it relies on OnEnable having
 * filled created first.
 */
using UnityEngine;

using UnityEngine.UI;

public class InsideLevelControl : MonoBehaviour
{

	public GameObject LevelBase;
	private GameObject[] created;

	public GameObject InsideLevelObject;

	public GameObject FatherObject;

	public Sprite EnabledStar;

	public Sprite NonEnabledStar;

	public void Back ()
	{
		LevelBase.SetActive (true);
		for (var i = 0; i < created.Length; i++) {
			Destroy (created [i]);
		}
		gameObject.SetActive (false);
	}

	void OnEnable ()
	{
        LevelBase.SetActive(false);

		created = new GameObject[ManagerBase<LevelManager>.Instance.ActiveLevel.MissionCount];
		for (int i = 0; i < ManagerBase<LevelManager>.Instance.ActiveLevel.MissionCount; i++) {
			var inst = Instantiate (InsideLevelObject, Vector3.zero, Quaternion.identity) as GameObject;
			created [i] = inst;
			
			inst.transform.SetParent (FatherObject.transform);
			
			// The name doubles as the scene name and carries the index, which the click handler
			// recovers with Split('_')[1], the text after the first underscore.
			inst.gameObject.name = ManagerBase<LevelManager>.Instance.ActiveLevel.Name + "_" + i;
			
			inst.transform.GetChild (0).GetComponent<Text> ().text = i.ToString ();
			if(!ManagerBase<LevelManager>.Instance.IsAvaibleInside(i))
			{
				inst.GetComponent<Image>().color = Color.blue;
			}
			for (int j = 0; j < 3; j++) {
				// Star j is lit when Inside(i) > j, so Inside(i) = 2 lights children 1 and 2 and
				// leaves child 3 unlit.
				inst.transform.GetChild (j + 1).GetComponent<Image> ().sprite = LevelManager.Inside (i) > j ? 
                    EnabledStar : NonEnabledStar;
			}
			inst.transform.GetChild (2).SetAsLastSibling ();
			inst.GetComponent<Button> ().onClick.AddListener (() => {

				if (ManagerBase<LevelManager>.Instance.IsAvaibleInside (int.Parse (inst.name.Split ('_') [1]))) {
                    if (GameObject.Find("AdmobVNTISObject"))
                    {
                        GameObject.Find("AdmobVNTISObject").GetComponent<AdmobVNTIS>().hideBanner();
                    }
					LevelManager.CurrentInsideIndex = int.Parse (inst.name.Split ('_') [1]);
					Application.LoadLevel (inst.name);
				}
			});
		}
	}
}
