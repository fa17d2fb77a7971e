/*
 * Centres a 230×50 menu button placed by Type and unlocks the cursor; a click loads scene 0 for
 * Type 0 or reloads the current scene for Type 1.
 */
using UnityEngine;

public class GameButtons : MonoBehaviour {
    public int Type;

	void Start () {
        Screen.showCursor = true;
        Screen.lockCursor = false;
        // On 800×600, Type 1 gives x = 285 and y = 130; each Type step moves the button 50 pixels.
        guiTexture.pixelInset = new Rect(Screen.width / 2 - 115, Screen.height / 2 - 120 - 50 * Type, 230, 50);
        transform.FindChild("Text").guiText.pixelOffset = new Vector2(Screen.width / 2, guiTexture.pixelInset.y + 25);
	}

    void OnMouseDown() {
        if (Type == 0) {
            Application.LoadLevel(0);
        }
        
        if (Type == 1) {
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}
