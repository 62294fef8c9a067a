/*
 * Every physics step pulls each rigidbody within radius toward this object and pushes it sideways
 * around the vertical axis, with strength falling off with squared distance.
 */
using UnityEngine;

[System.Serializable]
public class Tornado : MonoBehaviour {
    public float radius = 50;
    public float power = 100;
    public float fallOff = 0.1f;

    public void FixedUpdate(){
        Collider[] cols = Physics.OverlapSphere(transform.position,radius);
        foreach(Collider col in cols){
            if (col) 
            if (col.rigidbody){
                Vector3 force = (transform.position - col.transform.position);
                // Cross(up, direction) is horizontal and at right angles to the pull, which makes
                // the swirl. With the defaults, a body 10 units away gets 100/(0.1*100) = 10 times
                // the combined vector.
                col.rigidbody.AddForce((force + Vector3.Cross(Vector3.up,force.normalized)) * power/(fallOff*force.sqrMagnitude));
            }
        }
    }
}
