/*
 * When an object tagged Player enters this trigger, it sends ChangeMode to everything under the
 * Gameplay object, shows effects and destroys the pickup.
 */
using UnityEngine;

[System.Serializable]
public class ChangeModePowerup : MonoBehaviour
{
	private GameObject gameplay;
	
	public GameObject explosion;
	
	public AudioClip impact;
	
	public void Start ()
	{
		// Gameplay is looked up by name once here, so that object must already exist when this
		// pickup starts.
		gameplay = GameObject.Find ("Gameplay");
	}
	
	public void OnTriggerEnter (Collider other)
	{	
		if (other.gameObject.tag == "Player")
		{
			// The integer Random.Range excludes its upper bound, so the new mode is 0, 1 or 2.
			gameplay.BroadcastMessage ("ChangeMode", Random.Range (0, 3));
			
			if (explosion) Instantiate (explosion, transform.position, Quaternion.identity);
			
			if (impact) AudioSource.PlayClipAtPoint (impact, Vector3.zero);
			
			Destroy (gameObject);
		}
	}

}
