/*
 * While active, spawns a prefab every timeOut seconds at a random point on a ring around this
 * object, height units up, and tags each copy with objectTag.
 */
using UnityEngine;

[System.Serializable]
public class HouseRain : MonoBehaviour {
	public GameObject prefab;
	public float minEmitterRadius = 1;
	public float maxEmitterRadius = 10;
	public float timeOut = 1;
    public string objectTag = "House";
	
	public float height = 10;
    public void OnEnable(){
        Invoke("EmitNow",timeOut);
    }
    public void EmitNow(){
        // The next call is scheduled only while the object is active, so deactivating it ends the
        // chain and OnEnable starts a new one.
        if (gameObject.active){
            // The radius is uniform between the two limits: Random.value 0.5 with the defaults 1
            // and 10 gives 5.5.
            float radius = Random.value * (maxEmitterRadius-minEmitterRadius) + minEmitterRadius;
            GameObject child = (GameObject)Instantiate(prefab,new Vector3(0,height,radius),Quaternion.identity);
            // The copy spawns at (0, height, radius), is spun about the world Y axis through the
            // origin to a random angle, and is then shifted by this object's position.
            child.transform.RotateAround(Vector3.zero,Vector3.up,Random.value*360);
            child.transform.position += transform.position;
            child.gameObject.tag = objectTag;

            Invoke("EmitNow",timeOut);
        }
    }
}
