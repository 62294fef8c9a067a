/*
 * Keeps one arena from the list active at a time, deactivating the previous arena's object tree
 * before activating the chosen one.
 */
using UnityEngine;

[System.Serializable]
public class ArenaManager : MonoBehaviour {

    public Arena[] arenas;

    private Arena currentArena = null;

    public void ChangeArena(int index){
        Debug.Log( "Switching to arena " + index );
        // Skipped on the first switch, when no arena is current yet.
        if (currentArena)
            currentArena.gameObject.SetActiveRecursively(false);
        currentArena = arenas[index];
        currentArena.gameObject.SetActiveRecursively(true);
    }
    public void RandomArena(){
        // Any index from 0 to arenas.Length-1 can come up, including the current arena.
        ChangeArena(Random.Range(0,arenas.Length));
    }
    public Arena GetCurrentArena(){ return currentArena; }
}
