/*
 * Each frame eases the board toward a tilt read from the controls GameConstants assigns to
 * tilting, and snaps it level whenever the turn changes hands.
 */
using UnityEngine;

[System.Serializable]
public class TiltBoard : MonoBehaviour {
    public float smooth = 2.0f;
    public float tiltAngleX = 30.0f;
    public float tiltAngleZ = -30.0f;

    public GameConstants gameConstants = null;
    public PlayerTurn playerTurn = null;

    private int currentPlayer = 0;

    public Vector2 debug;

    public void Update(){
        Vector2 vector = gameConstants.GetTiltAxis().Read();
        debug = vector;
        // The horizontal stick rolls the board about Z by up to tiltAngleX degrees, and the
        // vertical stick pitches it about X by up to tiltAngleZ degrees.
        float tiltAroundX = vector.x * tiltAngleX;
        float tiltAroundZ = vector.y * tiltAngleZ;

        Quaternion target = Quaternion.Euler(tiltAroundZ, 0,tiltAroundX);
        // Slerp with deltaTime*smooth closes part of the gap each frame: at 50 fps with smooth 2,
        // that is 4 percent per frame.
        if (playerTurn.whichPlayer==currentPlayer)
            transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime*smooth);
        else{
            // On a turn change the board is set level for one frame and the new player is
            // recorded, so tilting restarts from flat.
            transform.rotation = Quaternion.identity;
            currentPlayer = playerTurn.whichPlayer;
        }
        
    }
}
