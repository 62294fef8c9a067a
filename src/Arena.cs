/*
 * Enabling the arena spawns a copy of its scenery prefab at the arena's position and rotation, and
 * disabling it destroys that copy; it also picks a random player start point on request.
 */
using UnityEngine;

[System.Serializable]
public class Arena : MonoBehaviour {

    public Vector3[] PlayerStartingPositions;
    public Transform SceneryPrefab = null;

    private Transform oldScenery = null;
    
    public Vector3 GetSpawnLocation(){
        // Integer Random.Range excludes the upper bound, so any index from 0 to Length-1 can be
        // chosen; with an empty array, index 0 is out of range.
        return PlayerStartingPositions[ Random.Range(0,PlayerStartingPositions.Length) ];
    }

    public void OnEnable(){
        // Clears any scenery from an earlier enable first, so re-enabling never leaves two copies.
        OnDisable();
    	if (SceneryPrefab)
    		oldScenery = (Transform)Instantiate(SceneryPrefab,transform.position,transform.rotation);
    }
    public void OnDisable(){
        if ( oldScenery ){
            Destroy(oldScenery.gameObject);
            oldScenery = null;
        }
    }
}
