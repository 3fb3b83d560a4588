/*
 * Once a second, enables the parent object's renderer only while the object named StarShip is
 * within rangeThreshold of this transform.
 */
using UnityEngine;

public class RenderOnEnter : MonoBehaviour
{
    GameObject starship;
    Transform starshipTr, tr;
    Renderer rend;
    public float rangeThreshold = 250;

    void Start()
    {
    	starship = GameObject.Find("StarShip");
    	starshipTr = starship.transform;
    	tr = transform;
    	rend = transform.parent.gameObject.renderer;

    	InvokeRepeating("CheckDistances", .01f, 1);
    }

    void CheckDistances()
    {
    	if(starshipTr)
    	{
    		// Comparing squared distances avoids a square root; with the default 250, the cutoff
    		// is 62500.
    		float sqrMagnitude = (starshipTr.position - tr.position).sqrMagnitude;
    		if(sqrMagnitude < (rangeThreshold * rangeThreshold))
    		{
    			rend.enabled = true;
    		}else{
    			rend.enabled = false;
    		}
    	}
    }
}
