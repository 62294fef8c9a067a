/*
 * Each frame orbits this object around center's position about axis, at speed degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class RotateAround : MonoBehaviour {
	
	public float speed = 20.0f;
	public Transform center;
	public Vector3 axis;
	
	
	public void Update () {
        transform.RotateAround( center.transform.position,axis,speed*Time.deltaTime);
    }
}
