using UnityEngine;

public class DestroyOnEnemyNum : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        // Relies on LevelState enum order: any state at or past Start2 removes this object.
        if (LevelManager.levelState >= LevelManager.LevelState.Start2)
            Destroy(gameObject);	
	}
}
