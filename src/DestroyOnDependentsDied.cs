/*
 * Checks the dependents four times a second, starting after 0.1 seconds, and destroys killMe, or
 * this object, once none remain.
 */
using UnityEngine;

public class DestroyOnDependentsDied : MonoBehaviour
{
	public GameObject[] dependents;
	public GameObject killMe;

    void Start()
    {
    	if(killMe == null)
    	{
    		killMe = gameObject;
    	}

    	InvokeRepeating("CheckDependents", .1f, .25f);
    }

    void CheckDependents()
    {
    	int numAlive = 0;
    	for(int i = 0; i < dependents.Length; i++)
    	{
    		if(dependents[i] != null) 
    		{
    			numAlive++;
    		}
    	}

    	// An empty dependents array also destroys the target on the first check.
    	if(numAlive < 1)
    	{
   			Destroy(killMe);
    	}
    }
}
