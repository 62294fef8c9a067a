/*
 * While enabled, shrinks the player by factor every timeOut seconds. When the x scale drops below
 * threshold, it plays death effects and reports a lost turn to PlayerTurn. Reset restores the full
 * size.
 */
using UnityEngine;

[System.Serializable]
public class TimoutPlayerSwap : MonoBehaviour
{
	public float factor = 0.1f;
	public float threshold = 0.2f;
	public float timeOut = 1.0f;
	public float originalSize = 1.0f;
	public PlayerTurn gameplay;
	public AudioClip dieSound;
	public Transform dieParticleEffect;
	
	public void OnEnable () {
		transform.localScale = originalSize * Vector3.one;
		// Each ShrinkNow schedules the next, so with the defaults the scale falls from 1.0 by 0.1
		// every second.
		Invoke ("ShrinkNow", timeOut);
	}
	
	public void ShrinkNow () {
		// Returns without rescheduling, so an inactive player's timer stops, and OnEnable starts a
		// fresh one when the player is reactivated.
		if (!this.gameObject.active) return;
		
		transform.localScale = transform.localScale - factor * Vector3.one;
		if (transform.localScale.x < threshold) {
			if (dieSound) AudioSource.PlayClipAtPoint (dieSound, Vector3.zero);
			if (dieParticleEffect) Instantiate (dieParticleEffect, transform.position, Quaternion.identity);
			gameplay.SwitchPlayers (false);
		}
		Invoke ("ShrinkNow", timeOut);
	}
	
	public void Reset () {
		transform.localScale = originalSize * Vector3.one;
	}

}
