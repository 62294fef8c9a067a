/*
 * When a Player collides with this object, it plays the impact clip, spawns the explosion prefab
 * in its place and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class ExplodeOnTouch : MonoBehaviour {
	
	public Transform explosionPrefab;
	
	public AudioClip impact;


    /// <summary>
    /// These values match GameMode's mode numbers: 0 activates objectsLove, 1 objectsGiant and 2
    /// objectsStorm.
    /// </summary>
    private int LOVE = 0;
    private int GIANT = 1;
    private int STORM = 2;

    public void OnCollisionEnter(Collision collision){
        if (collision.collider.gameObject.tag == "Player"){
            // The clip plays at the world origin, not at the point of contact.
            AudioSource.PlayClipAtPoint(impact, Vector3.zero);
            Instantiate(explosionPrefab,transform.position,Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
