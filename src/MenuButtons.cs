/*
 * Drives the main menu buttons. Each instance lays itself out on Start from Type and SubType. On
 * click it stores a play mode and loads scene 1, quits, or switches panels. Panels are switched by
 * enabling or disabling the GUITexture and the child GUIText of objects found by the tags Menu and
 * Settings or by name, so every such object needs a child named Text. The two name fields' text is
 * saved to PlayerPrefs when the name editor is left.
 */
using UnityEngine;

public class MenuButtons : MonoBehaviour {
	public int Type;
	public int SubType;
	
	void Start() {
		// Makes the pointer visible and unlocked so the buttons can be clicked, in case it was
		// hidden or locked before.
		Screen.showCursor = true;
		Screen.lockCursor = false;
		
		if (Type != -1) {
			if (Type < 10) {
				// Rows are 60 pixels apart going down from 120 above centre: Type 0 sits at centre
				// + 120 and Type 4 at centre - 120; the label's y is the middle of the 50-pixel
				// button.
				guiTexture.pixelInset = new Rect(Screen.width / 2 - 115, Screen.height / 2 + 120 - 60 * Type, 230, 50);
				transform.FindChild("Text").guiText.pixelOffset = new Vector2(Screen.width / 2, guiTexture.pixelInset.y + 25);
			} else if (Type == 10) {
				guiTexture.pixelInset = new Rect(Screen.width / 2 - 320, Screen.height - 150, 640, 100);
			} else if (Type == 11) {
				guiTexture.pixelInset = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400);
			}
		} else {
			// Name buttons use SubType rather than Type as their row index.
			guiTexture.pixelInset = new Rect(Screen.width / 2 - 115, Screen.height / 2 + 120 - 60 * SubType, 230, 50);
			transform.FindChild("Text").guiText.pixelOffset = new Vector2(Screen.width / 2, guiTexture.pixelInset.y + 25);
		}
	}
	
	void OnMouseDown() {
		// Each Type is tested on its own; Types with no branch, such as 5, 10 or 11, do nothing on
		// click.
		if (Type == 0) { // Игра с компьютером
			// WithPC is written as 1 or 0 before scene 1 loads, so the value is already in
			// PlayerPrefs when that scene starts.
			PlayerPrefs.SetInt("WithPC", 1);
			Application.LoadLevel(1);
		}
		if (Type == 1) { // Игра два на два
			PlayerPrefs.SetInt("WithPC", 0);
			Application.LoadLevel(1);
		}
		if (Type == 2) { // К разработчикам
			GameObject[] buttons = GameObject.FindGameObjectsWithTag("Menu");
			foreach (GameObject button in buttons) {
				button.guiTexture.enabled = false;
				button.transform.FindChild("Text").guiText.enabled = false;
			}
			GameObject.Find("Developers").guiTexture.enabled = true;
			GameObject.Find("Button Back").guiTexture.enabled = true;
			GameObject.Find("Button Back").transform.FindChild("Text").guiText.enabled = true;
		}
		if (Type == 3) { // Настройки
			GameObject[] buttons = GameObject.FindGameObjectsWithTag("Menu");
			foreach (GameObject button in buttons) {
				button.guiTexture.enabled = false;
				button.transform.FindChild("Text").guiText.enabled = false;
			}
			GameObject[] settings = GameObject.FindGameObjectsWithTag("Settings");
			foreach (GameObject setting in settings) {
				setting.guiTexture.enabled = true;
				setting.transform.FindChild("Text").guiText.enabled = true;
			}
			GameObject.Find("Button Back").guiTexture.enabled = true;
			GameObject.Find("Button Back").transform.FindChild("Text").guiText.enabled = true;
		}
		if (Type == 4) { // Выход
			Application.Quit();
		}
		if (Type == 6) { // Кнопка Назад
			// SubType 0 restores the main menu and hides both Settings and Developers, so this one
			// Back button serves either panel, whether opened by Type 2 or Type 3.
			if (SubType == 0) { // из Настроек
				GameObject[] buttons = GameObject.FindGameObjectsWithTag("Menu");
				foreach (GameObject button in buttons) {
					button.guiTexture.enabled = true;
					button.transform.FindChild("Text").guiText.enabled = true;
				}
				GameObject[] settings = GameObject.FindGameObjectsWithTag("Settings");
				foreach (GameObject setting in settings) {
					setting.guiTexture.enabled = false;
					setting.transform.FindChild("Text").guiText.enabled = false;
				}
				GameObject.Find("Developers").guiTexture.enabled = false;
				GameObject.Find("Button Back").guiTexture.enabled = false;
				GameObject.Find("Button Back").transform.FindChild("Text").guiText.enabled = false;
			} else { // из Полей имён
				// Any other SubType leaves the name editor: both name texts are saved as
				// Player1Name and Player2Name, the editor is hidden and the Settings panel returns
				// with its Back button.
				GameObject[] settings = GameObject.FindGameObjectsWithTag("Settings");
				foreach (GameObject setting in settings) {
					setting.guiTexture.enabled = true;
					setting.transform.FindChild("Text").guiText.enabled = true;
				}
				PlayerPrefs.SetString("Player1Name", GameObject.Find("Player 1 Name").guiText.text);
				PlayerPrefs.SetString("Player2Name", GameObject.Find("Player 2 Name").guiText.text);
				GameObject.Find("Player1NameString").guiText.enabled = false;
				GameObject.Find("Player2NameString").guiText.enabled = false;
				GameObject.Find("Player 1 Name").guiText.enabled = false;
				GameObject.Find("Player 2 Name").guiText.enabled = false;
				GameObject.Find("Button Save and Back").guiTexture.enabled = false;
				GameObject.Find("Button Save and Back").transform.FindChild("Text").guiText.enabled = false;
				GameObject.Find("Button Back").guiTexture.enabled = true;
				GameObject.Find("Button Back").transform.FindChild("Text").guiText.enabled = true;
			}
		}
		if (Type == -1) { // Change Name 1 или Change Name 2
			// Both name buttons open the shared Save and Back button and hide Settings and Back,
			// showing only the chosen player's label and field; SubTypes other than 0 and 1 do
			// nothing.
			if (SubType == 0) { // на Change Name 1
				GameObject.Find("Player1NameString").guiText.enabled = true;
				GameObject.Find("Player 1 Name").guiText.enabled = true;
				GameObject.Find("Button Save and Back").guiTexture.enabled = true;
				GameObject.Find("Button Save and Back").transform.FindChild("Text").guiText.enabled = true;
				GameObject.Find("Button Back").guiTexture.enabled = false;
				GameObject.Find("Button Back").transform.FindChild("Text").guiText.enabled = false;
				GameObject[] settings = GameObject.FindGameObjectsWithTag("Settings");
				foreach (GameObject setting in settings) {
					setting.guiTexture.enabled = false;
					setting.transform.FindChild("Text").guiText.enabled = false;
				}
			} else if (SubType == 1) { // на Change Name 2
				GameObject.Find("Player2NameString").guiText.enabled = true;
				GameObject.Find("Player 2 Name").guiText.enabled = true;
				GameObject.Find("Button Save and Back").guiTexture.enabled = true;
				GameObject.Find("Button Save and Back").transform.FindChild("Text").guiText.enabled = true;
				GameObject.Find("Button Back").guiTexture.enabled = false;
				GameObject.Find("Button Back").transform.FindChild("Text").guiText.enabled = false;
				GameObject[] settings = GameObject.FindGameObjectsWithTag("Settings");
				foreach (GameObject setting in settings) {
					setting.guiTexture.enabled = false;
					setting.transform.FindChild("Text").guiText.enabled = false;
				}
			}
		}
	}
}
