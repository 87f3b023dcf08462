/*
 * Turns steering button presses into a value clamped to -1..1 and pushes it to MobileInput every
 * frame.
 */
using UnityEngine;

public class ControllerButton : MonoBehaviour
{
    public float floatSpan;
    public float floatTemp;
    private bool notDown;
    public MobileInput mInput;
	public void EndSpan()
    {
      notDown=true;
    }
    void Start()
    {
      mInput=FindObjectOfType<MobileInput>();
    }
    void Update()
    {
      if(!notDown)
      floatSpan+=floatTemp*Time.deltaTime;

      floatSpan=Mathf.Clamp(floatSpan,-1,1);
      // After EndSpan the value moves back toward 0 at 1 per second.
      if(notDown)
      {
        if(floatSpan>0)
          floatSpan-=1*Time.deltaTime;
        else if(floatSpan<0)
          floatSpan+=1*Time.deltaTime;
      }
       mInput.SetSteer(floatSpan);
    }
 
    /// <summary>
    /// A press sets the rate to i*2, so i = -1 moves steering toward -1 at 2 per second until the
    /// clamp stops it.
    /// </summary>
    public void SpanValue(int i)
    {
      notDown=false;
      floatTemp=i*2;
    }
}
