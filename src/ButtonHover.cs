/*
 * Swaps the GUI texture to Hover while the mouse is over it, playing a sound, and back to Normal
 * on exit.
 */
using UnityEngine;

public class ButtonHover : MonoBehaviour {
public Texture Normal;
public Texture Hover;



void Start () {
guiTexture.texture = Normal;

}


void OnMouseEnter(){
guiTexture.texture = Hover;
audio.Play();
}

void OnMouseExit(){
guiTexture.texture = Normal;
}


}
