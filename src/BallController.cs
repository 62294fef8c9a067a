/*
 * Each frame pushes the ball horizontally, using whichever player's controls GameConstants
 * currently assigns to the ball.
 */
using UnityEngine;

[System.Serializable]
public class BallController : MonoBehaviour {
    public int sensitivityX = 500; 
    public int sensitivityZ = 500;

    public GameConstants gameConstants = null;

    public float[] debug = null;
    
    public void Update() {
        Vector3 movement = Vector3.zero;
        // Read also increments the axis's counter and stores the values on it.
        Vector2 ballVector = gameConstants.GetBallAxis().Read();
        debug = new float[2];
        debug[0] = ballVector.x;
        debug[1] = ballVector.y;
        // Multiplying by mass makes the acceleration independent of the body's mass, and
        // multiplying by deltaTime scales each frame's push by that frame's length.
        movement.x = ballVector.x * sensitivityX * Time.deltaTime * rigidbody.mass;
        // The vertical stick axis drives world Z.
        movement.z = ballVector.y * sensitivityZ * Time.deltaTime * rigidbody.mass;
        rigidbody.AddForce(movement);
    }
}
