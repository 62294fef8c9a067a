/*
 * Every physics step pulls each rigidbody within suckRadius toward this object, harder the closer
 * it is.
 */
using UnityEngine;

[System.Serializable]
public class Attractor : MonoBehaviour {
    public float suckRadius = 5.0f;
    public float forceMultiplier = 5.0f;

    public Vector3 baseForce = new Vector3(0,0,0);

    public void FixedUpdate(){
        Collider[] cols = Physics.OverlapSphere(transform.position,suckRadius);
        foreach(Collider col in cols){
            if (col) 
            if (col.rigidbody){
                Vector3 force = (transform.position - col.transform.position);
                // This is how far inside the radius the body sits: with suckRadius 5 and a body 3
                // units away it is 2, so the force is 5*2 times the offset plus baseForce.
                float distance = suckRadius-force.magnitude;
                // Bodies at the edge of the sphere, where this is 0.1 or less, get no force.
                if ( distance > 0.1f ){
                    force += baseForce;
                    col.rigidbody.AddForce(forceMultiplier * distance * force);
                }
            }
        }
    }
}
