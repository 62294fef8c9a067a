/*
 * Deactivates this object and its children hideTime seconds after each enable.
 */
using UnityEngine;

[System.Serializable]
public class AutoHide : MonoBehaviour {

    public float hideTime = 2;
    
    public void OnEnable(){
        Invoke("DoHide",hideTime);
    }

    public void DoHide(){
        gameObject.SetActiveRecursively(false);    
    }
}
