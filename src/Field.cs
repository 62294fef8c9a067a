/*
 * Each frame sets the horizontal part of global gravity from this object's tilt and leaves the
 * vertical part unchanged.
 */
using UnityEngine;

[System.Serializable]
public class Field : MonoBehaviour {
    public float intensity = 15;
    public Vector3 debug;
    public void Update(){
        Vector3 normal = -transform.up;
        normal.Normalize();
        normal *= intensity;
        Vector3 gravity = Physics.gravity;
        // Only x and z are copied: a level object gives zero horizontal gravity, while with
        // intensity 15 and -up at (0.5, -0.87, 0) gravity.x becomes 7.5.
        gravity.x = normal.x;
        gravity.z = normal.z;
        Physics.gravity = gravity;
        debug = Physics.gravity;
    }
}
