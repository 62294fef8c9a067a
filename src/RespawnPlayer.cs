/*
 * Each frame, checks whether the player has fallen below killHeight. If so, it moves the player
 * back to a fixed point, rotated about the origin to a random heading. When the fall ends
 * horizontally within scoreRadius of the origin, it first emits an explosion there.
 */
using UnityEngine;

[System.Serializable]
public class RespawnPlayer : MonoBehaviour
{
	public GameObject playerObject;
	public float killHeight = 0f;
	public float scoreRadius = 2f;
	public Transform explosionPrefab;
	public float numParticles = 10f;
	
	public void Update ()
	{
		if (playerObject.transform.position.y < killHeight) {
			var groundPosition = new Vector3(playerObject.transform.position.x, 0, playerObject.transform.position.z);
			// Compares squared lengths, so scoreRadius 2 means x²+z² under 4.
			if (groundPosition.sqrMagnitude < scoreRadius*scoreRadius) {
				
				var explosion = Instantiate (explosionPrefab, groundPosition, Quaternion.identity) as Transform;
				explosion.GetComponent<ParticleEmitter>().Emit ((int)numParticles);

			}

			playerObject.transform.position = new Vector3(0, 5, 10);
			playerObject.transform.RotateAround(Vector3.zero, Vector3.up, Random.value * 360);
		}
	}

}
