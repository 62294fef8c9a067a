/*
 * At start, sets the attached GUIText to the instructions for the two roles.
 */
using UnityEngine;

[System.Serializable]
public class InstructionsText : MonoBehaviour {	
    public void Start(){
        guiText.text = "As the ball\nGet into the well!\n\nAs the board\nTilt to annoy them!";
    }
}
