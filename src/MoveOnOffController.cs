/*
 * Moves this object between two marker transforms, either tweened with iTween or instantly.
 */
using UnityEngine;

public class MoveOnOffController : MonoBehaviour
{

    	public Transform onPos;
    	public Transform offPos;
    	
    	/// <summary>
    	/// Tweens to the on marker over 0.6 s after a 0.25 s delay, easing in and out.
    	/// </summary>
    	public void MoveOn()
    	{
		iTween.MoveTo(gameObject, iTween.Hash(
			"position", onPos.transform.position,
			"time",0.6f,  "delay", 0.25f,  "easetype", "easeInOutQuint"
		)); 
    	    	
    	}
    	
    	public void MoveOff()
    	{
		iTween.MoveTo(gameObject, iTween.Hash(
			"position", offPos.transform.position
			,"time",0.6f 
			,"delay", 0.25f
			,"easetype", "easeInOutQuint"
		));
    	}
    
   	/// <summary>
   	/// Snaps to the marker at once, with no delay or easing.
   	/// </summary>
   	public void PopOn()
    	{
    	        transform.position = onPos.position;
    	}

	public void PopOff()
    	{
    	        transform.position = offPos.position;

    	}	
    	

    
}
