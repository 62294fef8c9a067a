/*
 * Trigger volume: a Player entering it ends the turn through PlayerTurn and passes scorePointOnHit
 * along, while any other object entering it is destroyed. Each case can spawn its own explosion
 * prefab at the object's position.
 */
using UnityEngine;

[System.Serializable]
public class Destroyer : MonoBehaviour {
    public PlayerTurn playerSwitcher = null;
    public bool scorePointOnHit = true;
    public string note = "This also switches players!";

    public Transform playerExplosion = null;
    public Transform otherExplosion = null;
    public void Start(){
        // When none is assigned, uses the PlayerTurn on the scene object named "Gameplay".
        if (!playerSwitcher)
            playerSwitcher = ( PlayerTurn )GameObject.Find("Gameplay").GetComponent( typeof( PlayerTurn ) );
    }
    public void OnTriggerEnter( Collider other ){
        if( other.tag == "Player" ){
            if (playerExplosion)
                Instantiate( playerExplosion,other.transform.position,Quaternion.identity );
            playerSwitcher.SwitchPlayers(scorePointOnHit);
        }else{
            if (otherExplosion)
                Instantiate( otherExplosion,other.transform.position,Quaternion.identity );
            // Objects that are not tagged Player are removed outright.
            Destroy(other.gameObject);
        }
    }
}
