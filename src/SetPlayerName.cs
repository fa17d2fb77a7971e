using UnityEngine;
 
public class SetPlayerName : MonoBehaviour {
	/// <summary>
	/// Base texts sit 20 px higher and never take typing.
	/// </summary>
	public bool Base;
	private float _miniTimer = 0.1f;
	
	void Start () {
		// Если существуют записи в реестре то при запуске уровня текст заменяется записанным значением 
		if (PlayerPrefs.GetString("Player1Name") != string.Empty && name == "Player 1 Name") {
			guiText.text = PlayerPrefs.GetString("Player1Name");
		}
		
		if (PlayerPrefs.GetString("Player2Name") != string.Empty && name == "Player 2 Name") {
			guiText.text = PlayerPrefs.GetString("Player2Name");
		}
		
		//Расположение текста ниже счета
		if (!Base) {
			guiText.pixelOffset = new Vector2(Screen.width/2, Screen.height/2+130);
		}else {
			guiText.pixelOffset = new Vector2(Screen.width/2, Screen.height/2+150);
		}
		
	}
	
	void Update () {
		//Без этого условия работает криво
		if (!Base && guiText.enabled) {
			// Концепция с миттаймером нужна чтобы по 3 раза не срабатывал звук клацанья
			if (_miniTimer > 0) {
				_miniTimer -= Time.deltaTime;
			}
			//Удаление последнего символа в поле имени
			if (Input.GetKey(KeyCode.Backspace) && _miniTimer <= 0 && guiText.text.Length > 0) {
				guiText.text = guiText.text.Substring(0, guiText.text.Length-1);
				audio.Play();
				_miniTimer = 0.1f;
			}
		
			//Заполнение поля ввода имени
			if (!Input.GetKey(KeyCode.Backspace) && Input.inputString != string.Empty  && guiText.text.Length < 10) {
				guiText.text += Input.inputString;
				audio.Play();
			}
		}
			
	}
}
