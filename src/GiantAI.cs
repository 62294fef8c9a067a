/*
 * A rigidbody creature that steers toward a target each frame. In mode 0 it chases the current
 * player. In other modes it hunts a random House, carries it to a point above the current player
 * and throws it there, and goes for the player once no houses remain. Two countdowns limit how
 * long a chase or carry lasts and how soon it can grab again, and it is put back at its start
 * position if it leaves the play area.
 */
using UnityEngine;

[System.Serializable]
public class GiantAI : MonoBehaviour {

    public GameMode gameMode = null;
    public PlayerTurn playerTurn = null;
    
    public float turnInertia = 2;

    public int walkspeed = 20000;
    public int flyspeed = 5000;
    public int minProximity = 10;
    public int minimumY = 0;
    public float maximumDist = 30;
    public AudioClip loveSound = null;
    public AudioClip throwSound = null;
    public AudioClip pickupSound = null;
    public Transform destination = null;

    /// <summary>
    /// Seconds until another pickup is allowed; it counts down every frame and can go negative.
    /// </summary>
    private float timeBeforePickup = 0;
    /// <summary>
    /// Seconds left for the current chase or carry before it is dropped.
    /// </summary>
    private float timeBeforeGiveup = 2.0f;

    private Transform hunted = null;
    private Transform carried = null;

    /// <summary>
    /// Recorded in Start and used as the respawn point.
    /// </summary>
    private Vector3 initPos;
	
	public void Start(){
		initPos = transform.position;
	}
	
	public void Update(){
        timeBeforePickup -= Time.deltaTime;
        timeBeforeGiveup -= Time.deltaTime;

        // A carry that outlasts the timer ends through throwAway, which also clears hunted.
        if (carried && timeBeforeGiveup<0) throwAway();
        if (hunted && timeBeforeGiveup<0) hunted = null;

        // Out of bounds means below minimumY or farther than maximumDist from the origin
        // horizontally: at (24, 5, 24) the distance is about 33.9, beyond the default 30.
        if (transform.position.y < minimumY ||
            new Vector2( transform.position.x,transform.position.z ).magnitude > maximumDist){
            transform.position = initPos;
            rigidbody.velocity = Vector3.zero;
        }
        // Mode 0 always retargets the current player and keeps the give-up timer topped up, so the
        // pickup logic below never runs in that mode.
        if (gameMode.GetMode()==0){
            hunted = playerTurn.GetCurrentPlayer().transform;
            timeBeforeGiveup = 3;
        }else{
            if (!hunted){
            	GameObject[] housesList = GameObject.FindGameObjectsWithTag("House");
                if (housesList.Length>0){
            		// Any house in the list can be chosen, because the integer range excludes its
            		// length.
            		hunted = housesList[Random.Range(0,housesList.Length)].transform;
                    timeBeforeGiveup = 5;
                }else{
                    // Plays at the world origin when the giant turns on the player.
                    if (loveSound) AudioSource.PlayClipAtPoint(loveSound, Vector3.zero);
					hunted = playerTurn.GetCurrentPlayer().transform;
                    timeBeforeGiveup = 3;
				}
            }

            if (hunted){
                float dist = Vector3.Distance(hunted.position,transform.position);
                // Reaching a target within minProximity acts only after the pickup cooldown has
                // run out.
                if (dist<minProximity && timeBeforePickup<0){
                    // While carrying, the target is the destination marker, so reaching it throws
                    // the house.
                    if (carried) throwAway();
                    else if (hunted!=playerTurn.GetCurrentPlayer().transform){
                        if (pickupSound) AudioSource.PlayClipAtPoint(pickupSound, Vector3.zero);
                        carried = hunted;
                        // destination is one marker transform, moved three units above the current
                        // player; it becomes the new target so the giant flies the house there,
                        // and it must be assigned.
                        destination.position = playerTurn.GetCurrentPlayer().transform.position + 3 * Vector3.up;
                        hunted = destination;
                        timeBeforeGiveup = 5;
                    }else {
                        // Reaching the player clears the target and starts a 2 second pickup
                        // cooldown.
                        carried = null;
                        hunted = null;
                        timeBeforePickup = 2;
                    }
                }
            }
        }

        if (hunted){
            // Aims one unit above the target. The force combines walkspeed along the facing and
            // flyspeed along local up, scaled by frame time.
            Vector3 aimPoint = hunted.position + Vector3.up;
            transform.LookAt( aimPoint,Vector3.up);
            rigidbody.AddForce( ( walkspeed * transform.forward + flyspeed*transform.up ) * Time.deltaTime );
        }

        if (carried){
            // Pins the carried object 2 units above the giant each frame, overriding its own
            // motion.
            carried.transform.position = transform.position + 2 * transform.up;
        }
	}
	/// <summary>
	/// Callers invoke this only while carrying. It pushes the object along the giant's facing,
	/// clears both targets and starts the 2 second pickup cooldown.
	/// </summary>
	public void throwAway(){
        if (carried.rigidbody)
            carried.rigidbody.AddForce( 100 * transform.forward );
        carried = null;
        hunted = null;
        timeBeforePickup = 2;
        if (throwSound) AudioSource.PlayClipAtPoint(throwSound, Vector3.zero);
    }

}
