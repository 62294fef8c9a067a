/*
 * Lets the body jump on the Jump button once per landing, and any collision allows the next jump.
 */
using UnityEngine;

[System.Serializable]
public class Jump : MonoBehaviour {
    public float force = 5.0f;
    bool jumpAllowed = true;
    public void Update () {
        if (Input.GetButtonDown("Jump") && jumpAllowed){
            // VelocityChange adds force units of upward speed directly, whatever the mass.
            rigidbody.AddForce(new Vector3(0,force,0),ForceMode.VelocityChange);
            jumpAllowed = false;
        }
    }
    public void OnCollisionEnter(){
        jumpAllowed = true;
    }
}
