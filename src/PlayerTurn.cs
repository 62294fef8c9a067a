/*
 * Runs a turn-based match in which one player at a time is the active ball and the rest control
 * the board. SwitchPlayers records whether the turn scored or timed out, moves to the next player
 * and, after the last player, advances the starting mode through 0, 1 and 2. StartPlayerTurn then
 * refreshes the score text, clears houses and power-ups, picks a random arena, applies the mode
 * and respawns every player. Scores are kept in points, which Start sizes to players.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlayerTurn : MonoBehaviour
{
	public int whichPlayer = 0;
	public Transform board;
	public TextManager textManager;

	public ArenaManager arenaManager;
	public int spawnHeight = 3;
	public int spawnRadius = 10;

	public GiantAI giantDude;
	
	public string winText = " scores!";
	public string loseText = " ran out of time!";
	
	public AudioClip winSound;
	public AudioClip loseSound;
	
	public int startingMode = 1;
	
	private int[] points;
	public GameObject[] players;
	private GameObject level;
	
	public void Start ()
	{
		points = new int[players.Length];
		for (var i=0; i<players.Length; i++)
			points[i] = 0;
		// points must be sized before the first turn because syncPointStatus reads points[0] and
		// points[1].
		StartPlayerTurn ();
	}
	
	public void SwitchPlayers (object scorePoints)
	{
		// Convert.ToBoolean treats true or any nonzero number as a score, which adds one point to
		// the current player.
		if (Convert.ToBoolean (scorePoints)) {
			textManager.SetMessageText (getPlayerName (whichPlayer) + winText);
			points [whichPlayer] = points [whichPlayer] + 1;

			if (winSound) AudioSource.PlayClipAtPoint (winSound, Vector3.zero);
		} else {
			textManager.SetMessageText (getPlayerName (whichPlayer) + loseText);
			
			if (loseSound) AudioSource.PlayClipAtPoint (loseSound, Vector3.zero);
		}

		whichPlayer = whichPlayer + 1;
		if (whichPlayer >= players.Length) {
			whichPlayer = 0;
			// For example, a starting mode of 2 wraps to (2+1)%3 = 0 once every player has had a
			// turn.
			startingMode = (startingMode + 1)%3;
		}
		
		StartPlayerTurn ();
	}
	
	public GameObject GetCurrentPlayer () { return players[whichPlayer]; }
	
	public void StartPlayerTurn ()
	{
		syncPointStatus();
		removeObjects("House");
		removeObjects("PowerUp");
		arenaManager.RandomArena();
		this.GetComponent<GameMode>().SetMode(startingMode);
		for (var i=0; i<players.Length; i++) {
			// Only the current player stays active, but every player gets a spawn location and a
			// cleared velocity.
			players[i].active = (i == whichPlayer);
			players[i].transform.position = arenaManager.GetCurrentArena().GetSpawnLocation();
			players[i].rigidbody.velocity = Vector3.zero;
			if (players[i].active) {
				
				// A player at (3,1,4) puts the giant at (-3,9,-4): mirrored through the origin,
				// then raised 10 units.
				giantDude.transform.position = -players[i].transform.position + Vector3.up * 10f;
				
				textManager.SetPlayerText (i, getPlayerName (i) + "\ncontrol the ball!");
			}
			else
				textManager.SetPlayerText (i, getPlayerName (i) + "\ncontrol the board!");
		}
	}

	private string getPlayerName (int which) { return "Player " + (which + 1); }

	private void syncPointStatus ()
	{
		textManager.SetScoreText(0, points[0]);
		textManager.SetScoreText(1, points[1]);
		// With points 3 and 1, delta is 2, and the text reads "Player 1 kicking ass by 2 points!".
		var delta = points[0] - points[1];
		if (delta == 0)
			textManager.SetPointsText (String.Empty);
		else {
			var winner = (delta > 0) ? getPlayerName(0) : getPlayerName(1);
			var abs = Mathf.Abs (delta);
			if (abs == 1)
				textManager.SetPointsText (winner + " by 1 point");
			else
				textManager.SetPointsText (winner + " kicking ass by " + abs + " points!");
		}
	}

	private void removeObjects(string tagOfObjects) {
		var removable = GameObject.FindGameObjectsWithTag(tagOfObjects);
		if (removable != null) {
			foreach (var item in removable) {
				// Deactivating first hides the objects at once, because Destroy only takes effect
				// at the end of the frame.
				item.SetActiveRecursively(false);
				Destroy(item);
			}
		}
	}
}
