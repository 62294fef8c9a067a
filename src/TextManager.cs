/*
 * Sends text to GUIText slots for the main message, each player's label, each player's score and
 * the lead line, and makes any assigned slot visible.
 */
using UnityEngine;

[System.Serializable]
public class TextManager : MonoBehaviour
{
	public GUIText messageText;
	public GUIText [] playerTexts;
	public GUIText [] playerScores;
	public GUIText pointsText;
	
	public void SetMessageText (object message) {
		SetText (messageText, message);
	}
	
	public void SetPlayerText (object playerNumber, object message) {
		// playerNumber must be a boxed int, because unboxing any other type throws.
		SetText (playerTexts[(int)playerNumber], message);
	}

	public void SetScoreText (object playerNumber, object message) {
		// The score is turned into a string first because SetText reads message as string, which
		// yields null for a non-string value.
		SetText (playerScores[(int)playerNumber], message.ToString ());
	}
	
	public void SetPointsText (object message) {
		SetText(pointsText, message);
	}
	
	private void SetText (GUIText textObject, object message) {
		if (textObject) {
			textObject.guiText.text = message as string;
			textObject.gameObject.active = true;
		}
	}
}
