/*
 * Switches the scene among modes 0, 1 and 2 by activating one of three object groups and
 * deactivating the other two. Entering mode 0 also replaces every House-tagged object with a heart
 * prefab under the same parent.
 */
using UnityEngine;

[System.Serializable]
public class GameMode : MonoBehaviour {
	
	public GameObject[] objectsLove;
	public GameObject[] objectsGiant;
	public GameObject[] objectsStorm;
    public Transform heartPrefab;
	/// <summary>
	/// Starts at 1, but nothing here applies it until SetMode or ChangeMode runs, so the groups
	/// keep their scene state until then.
	/// </summary>
	private int mode = 1;

    public void ChangeMode(object newmode){
        // Asking for the mode already active moves to the next one instead, wrapping from 2 to 0.
        // Equals compares boxed values, so only a boxed int can match.
        if (Equals(newmode,mode)) newmode = (mode+1)%3;
        SetMode(newmode);
    }
    public int GetMode(){return mode;}
    public void SetMode(object newmode){
            // The heart swap runs on every request for 0, even when already in mode 0, and it
            // happens before the groups are toggled.
            if (Equals(newmode,0) && heartPrefab){
                GameObject[] houses = GameObject.FindGameObjectsWithTag("House");
                if (houses!=null){
                    for (int i=0;i<houses.Length;i++){
                        Transform child = (Transform)Instantiate(heartPrefab,houses[i].transform.position,Quaternion.identity);
                        // The heart takes the house's parent, so it sits where the house was in
                        // the hierarchy.
                        child.transform.parent = houses[i].transform.parent;
                        Destroy( houses[i] );
                    }
                }
            }
    	// Unboxing throws InvalidCastException unless newmode is a boxed int.
    	mode = (int)newmode;
    	// Values outside 0 to 2 are stored but toggle no groups.
    	if (mode==0){
    		for (int i=0;i<objectsStorm.Length;i++) objectsStorm[i].SetActiveRecursively(false);
    		for (int i=0;i<objectsGiant.Length;i++) objectsGiant[i].SetActiveRecursively(false);
    		for (int i=0;i<objectsLove.Length;i++) objectsLove[i].SetActiveRecursively(true);
    	}if (mode==1){
    		for (int i=0;i<objectsStorm.Length;i++) objectsStorm[i].SetActiveRecursively(false);
    		for (int i=0;i<objectsGiant.Length;i++) objectsGiant[i].SetActiveRecursively(true);
    		for (int i=0;i<objectsLove.Length;i++) objectsLove[i].SetActiveRecursively(false);
    	}if (mode==2){
    		for (int i=0;i<objectsStorm.Length;i++) objectsStorm[i].SetActiveRecursively(true);
    		for (int i=0;i<objectsGiant.Length;i++) objectsGiant[i].SetActiveRecursively(false);
    		for (int i=0;i<objectsLove.Length;i++) objectsLove[i].SetActiveRecursively(false);
    	}
    }

}
