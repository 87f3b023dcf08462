/*
 * A collision with a Car-tagged object drains star fill through ControllerControl, using a
 * multiplier of 50.
 */
using UnityEngine;

public class Block : MonoBehaviour
{
    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag=="Car")
        {
          FindObjectOfType<ControllerControl>().StartFillDown(50);
        }
    }
}
