/*
 * Plays this object's audio source when an object tagged Player collides with it.
 */
using UnityEngine;

[System.Serializable]
public class AudioOnTouch : MonoBehaviour {
	   
    public void OnCollisionEnter(Collision collision){
        if (collision.collider.gameObject.tag == "Player"){
            // Does nothing when no AudioSource is attached.
            if (audio) audio.Play();
        }
    }
}
