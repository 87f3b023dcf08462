/*
 * Win panel that raises the car's drag when shown, displays one to three stars and passes the star
 * count to the level manager on Next.
 */
using UnityEngine;

using UnityEngine.UI;

public class PanelWin : MonoBehaviour
{
    public Image Star1;

    public Image Star2;

    public Image Star3;

    /// <summary>
    /// Stays 0 unless SetStar runs before PanelNext.
    /// </summary>
    int starSize;

   

    void Start ()
    {
		// Drag 35 on the Car-tagged rigidbody brings the car to a near stop.
		GameObject.FindWithTag ("Car").GetComponent<Rigidbody> ().drag = 35;
    }

    public void PanelNext()
	{
        ManagerBase<LevelManager>.Instance.NextLevel(starSize);
    }

	public void Restart()
	{
		ManagerBase<GameManager>.Instance.LoadLevel (Application.loadedLevelName);
	}


    public void SetStar(int starSize)
    {
        // A count of 1 hides Star2 and Star3; a count of 2 hides only Star3.
        if (starSize < 2)
            Star2.gameObject.SetActive(false);
        if (starSize < 3)
            Star3.gameObject.SetActive(false);
        this.starSize = starSize;
    }
}
