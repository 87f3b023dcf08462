/*
 * Eases this camera toward the Cameras entry at Index and turns it to face LookTarget on every
 * physics step.
 */
using UnityEngine;
using System.Collections.Generic;
public class CameraPosition : MonoBehaviour {

	public GameObject LookTarget;
    public int Index;
    public float CameraSpeed;
    public float smooth = 2.0f;
	public List<GameObject> Cameras=new List<GameObject>();
    /// <summary>
    /// Steps Index through Cameras and wraps to 0 after the last entry, so with 3 entries the order
    /// is 0, 1, 2, 0.
    /// </summary>
    public void Next()
    {
        Index++;
        if (Index >= Cameras.Count)
            Index = 0;
    }
    void FixedUpdate()
    {

        // With smooth 2 and a step of 0.02, each step covers 4% of the remaining gap, so the
        // camera slows as it arrives.
        transform.position=Vector3.Lerp(transform.position,Cameras[Index].transform.position,smooth*Time.deltaTime);
        SmoothLookAt();
    }
    void SmoothLookAt()
    {
        Vector3 relativePos = LookTarget.transform.position - transform.position;
        Quaternion rotation = Quaternion.LookRotation(relativePos, Vector3.up);
        transform.rotation=Quaternion.Lerp(transform.rotation, rotation,smooth*Time.deltaTime);
    }
}
