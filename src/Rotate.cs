using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour {
	
	
	public Vector3 speed;
	    
    // Update is called once per frame
    public void Update () {
        // speed is in degrees per second about each axis.
        transform.Rotate(speed* Time.deltaTime);
    }
}
