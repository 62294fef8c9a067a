/*
 * When an object tagged Player enters this trigger, it resets that player's shrink timer to full
 * size, plays a sound and destroys the pickup.
 */
using UnityEngine;

[System.Serializable]
public class AddTimePowerup : MonoBehaviour
{
	public AudioClip impact;
	
	public void OnTriggerEnter (Collider other)
	{	
		if (other.gameObject.tag == "Player")
		{
			other.gameObject.GetComponent<TimoutPlayerSwap> ().Reset ();
			
			if (impact) AudioSource.PlayClipAtPoint (impact, Vector3.zero);
			
			Destroy (gameObject);
		}
	}

}
