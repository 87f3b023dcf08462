/*
 * A spinning pickup. When the Car comes within AreaDistance, it adds PointScore to money once,
 * plays its sound if it has one, spins faster, and then glides toward the "TargCoin" object until
 * it is destroyed five seconds later.
 */
using UnityEngine;

public class GiveSomePoint : MonoBehaviour
{
	Transform CarTransform;
	GameObject targ;
    bool loaded;
    bool giveUp;
    GameObject coinTarget;
    float CoinSpeed=115;
	void Awake()
	{
	  // The tag is set in Awake, so it is in place before any Start runs.
	  gameObject.tag="Point";	
	}
    void Start()
    {
        coinTarget = GameObject.Find("TargCoin");
    
    }
	void Update()
	{
        transform.Rotate(new Vector3(CoinSpeed * Time.deltaTime, 0, 0));
        // Once giveUp is set, the distance check stops and only the move toward coinTarget runs.
        if (!giveUp)
        {
            if (targ == null)
            {
                targ = GameObject.FindWithTag("Car");
            }
            else
            {
                CarTransform = targ.transform;
                if (Vector3.Distance(CarTransform.position, transform.position) < ManagerBase<GameManager>.Instance.AreaDistance && !loaded)
                {
                    // Both flags are set before the reward, so the money is added only once.
                    loaded = true;
                    giveUp = true;
                    CoinSpeed = 200;
                    if (GetComponent<AudioSource>() != null)
                        GetComponent<AudioSource>().Play();
                    UserInterface.Money += ManagerBase<GameManager>.Instance.PointScore;
                    Destroy(gameObject, 5);
                }

            }

        }
        else
        {
            // A factor of 3*deltaTime covers about 5% of the remaining distance per frame at 60
            // fps.
            transform.position = Vector3.Slerp(transform.position, coinTarget.transform.position, 3 * Time.deltaTime);
        }
	}
}
