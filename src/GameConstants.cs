/*
 * Holds both players' pairs of input axes and gives one pair to the ball and the other to board
 * tilting, depending on whose turn PlayerTurn reports.
 */
using UnityEngine;

[System.Serializable]
public class ControlAxis{
	public string horizontal;
	public string vertical;
	public float x;
	public float y;
	/// <summary>
	/// count tallies calls to Read, and x and y keep the last values read.
	/// </summary>
	public int count;
	
	/// <summary>
	/// Both arguments are cast to string, so a non-string argument throws InvalidCastException.
	/// </summary>
	public ControlAxis(object horizontalAxis,object verticalAxis){
		horizontal = (string)horizontalAxis;
		vertical = (string)verticalAxis;
		count = 0;
	}
	public Vector2 Read(){
		count +=1;
		// The names must match axes defined in Unity's Input Manager.
		Vector2 vector = new Vector2(Input.GetAxis(horizontal),Input.GetAxis(vertical));
		x = vector.x;
		y = vector.y;
		return vector;
	}
}

[System.Serializable]
public class GameConstants : MonoBehaviour {

    public string debug = null;

    public PlayerTurn playerTurn = null;

    public ControlAxis player1Controls = new ControlAxis("Horizontal 1","Vertical 1");
    public ControlAxis player2Controls = new ControlAxis("Horizontal 2","Vertical 2");

    public ControlAxis GetTiltAxis(){
        // When whichPlayer is 0, player 1 moves the ball and player 2 tilts; any other value swaps
        // the roles.
        if (playerTurn.whichPlayer == 0) return player2Controls;
        else return player1Controls;
    }
    public ControlAxis GetBallAxis(){
        if (playerTurn.whichPlayer == 0) return player1Controls;
        else return player2Controls;
    }
}
