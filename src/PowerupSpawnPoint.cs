/*
 * Spawns a random prefab from possiblePowerups here, tagged PowerUp and with a spawn effect, first
 * after initialTime and then every minTime to maxTime seconds.
 */
using UnityEngine;

[System.Serializable]
public class PowerupSpawnPoint : MonoBehaviour {

    public float initialTime = 1.0f;
    public float minTime = 5.0f;
    public float maxTime = 7.0f;
    public GameObject[] possiblePowerups;
    public Transform spawnEffect;

    public void Start(){
        Invoke("Spawn",initialTime);
    }

    public void Spawn(){
        // When the component is disabled or the object inactive, the spawn is skipped but the next
        // one is still scheduled below.
        if (enabled && gameObject.active){

    		GameObject go = (GameObject)Instantiate(possiblePowerups[ Random.Range(0,possiblePowerups.Length) ],transform.position, transform.rotation);
            go.tag = "PowerUp";
    		Instantiate(spawnEffect,transform.position, transform.rotation);
        }
        // Float Random.Range gives a delay anywhere from minTime to maxTime, 5 to 7 seconds by
        // default.
        Invoke("Spawn",Random.Range(minTime,maxTime) );
    }
}
