/*
 * Menu text button that tints its GUIText on hover and on press, and loads the scene at build
 * index 1 on mouse release.
 */
using UnityEngine;

[System.Serializable]
public class LoadLevelOnClick : MonoBehaviour {	
    
    public void OnMouseDown () {
        guiText.material.color = Color.yellow;
    }
    
    public void OnMouseUp() {
        Application.LoadLevel(1);
    }
    
    public void OnMouseEnter (){
        guiText.material.color = Color.red;
    }
    public void OnMouseExit (){
        guiText.material.color = Color.white;
    }
}
