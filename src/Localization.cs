/*
 * On start, sets this object's GUIText, and its GUITexture when that variant's texture is
 * assigned, to English when the Language pref is 0 and to Russian otherwise.
 */
using UnityEngine;

public class Localization : MonoBehaviour {
	public string RussianText;
	public string EnglishText;
	public Texture RussianTexture;
	public Texture EnglishTexture;
	
	void Start() {
		if (PlayerPrefs.GetInt("Language") == 0) { // English
			if (guiText != null) {
				guiText.text = EnglishText;
			}
			if (guiTexture != null && EnglishTexture != null) {
				guiTexture.texture = EnglishTexture;
			}
		} else {
			if (guiText != null) {
				guiText.text = RussianText;
			}
			if (guiTexture != null && RussianTexture != null) {
				guiTexture.texture = RussianTexture;
			}
		}
	}
}
