/*
 * Ends the current turn without scoring when this body falls below minimumY or drifts farther than
 * maximumDist from the origin horizontally.
 */
using UnityEngine;

[System.Serializable]
public class PlayingFieldLimiter : MonoBehaviour {

    public float minimumY = -5;
    public float maximumDist = 30;

    public float dist;

    public PlayerTurn playerTurn = null;
    public void Update(){
        // Height is ignored here: a body at (18, 0, 24) is exactly 30 away, which does not exceed
        // the default limit.
        if (rigidbody.position.y < minimumY ||
            new Vector2( rigidbody.position.x,rigidbody.position.z ).magnitude > maximumDist){
            playerTurn.SwitchPlayers(false);
        }
    }
}
