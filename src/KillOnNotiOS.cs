/*
 * Destroys its own GameObject as soon as the component starts.
 */
using UnityEngine;

public class KillOnNotiOS : MonoBehaviour
{
    void Start () {
    	
    	Destroy(gameObject);
        
    }
}
