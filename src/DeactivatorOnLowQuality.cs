/*
 * Deactivates this object and its children at startup when quality is too low, then stops running.
 */
using UnityEngine;
using System;
[System.Serializable]
public class DeactivatorOnLowQuality : UnityEngine.MonoBehaviour
{
    public Quality qualityThreshhold = Quality.High;
    public virtual void Start () 
    {
        // The check is strict, so quality exactly at the threshold keeps the object active.
        if(QualityManager.quality < qualityThreshhold)
            gameObject.SetActiveRecursively(false);
		// Runs even when the object stays active, so the check happens only once.
		enabled = false;	
    }

    public virtual void Main () {
    }
}
