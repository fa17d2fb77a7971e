/*
 * Builds the in-game HUD from prefabs and keeps it in step with CameraController. Start creates
 * the player names, the scores, a score backdrop, turn markers and a force bar. It keeps the first
 * eight objects in _texs and hands the force bar pair to CameraController. Until GameEnded is set,
 * Update copies the scores each frame, moves the bright turn marker to the active player's side
 * and eases the force fill toward a target taken from _cueZ. ShowWinGUI destroys the _texs objects
 * and builds a results panel with menu and replay buttons.
 */
using UnityEngine;

public class Interface : MonoBehaviour {
	public GameObject GUITextObject;
	public GameObject GUITextureObject;
	public GameObject GUIButtonMenuObject;
	public GameObject GUIButtonReplayObject;
	public Texture ScoreBG;
	public Texture MoveTexture;
	public Texture ForceBG;
	public Texture ForceFG;
	public Texture WinBG;
	public int DistanceX = 45;
	
	/// <summary>
	/// Scratch reference reused for each Instantiate; an instance outlives the next one here only
	/// if it was copied into _texs or a typed field.
	/// </summary>
	private GameObject _temp;
	private GUIText _player1String, _player2String;
	private GUIText _player1ScoreString, _player2ScoreString;
	private GUITexture _moveTex, _forceTex;
	/// <summary>
	/// Fill fraction of the force bar; it starts at 0, so the bar grows in from empty, and 1 means
	/// full width.
	/// </summary>
	private float _forcePos;
	private CameraController _ccScript;
	/// <summary>
	/// Holds the eight HUD objects at indexes 0 to 7 for ShowWinGUI to destroy; the force bar
	/// objects are not stored here and stay in place.
	/// </summary>
	private GameObject[] _texs;
	
	void Start() {
		_ccScript = GetComponent<CameraController>();
		_ccScript.Textures = new GUITexture[2];
		
		_texs = new GameObject[8];
		
		_temp = Instantiate(GUITextObject, Vector3.zero, Quaternion.identity) as GameObject;
		_player1String = _temp.guiText;
		_player1String.text = _ccScript.Player1Name;
		_player1String.anchor = TextAnchor.MiddleRight;
		// The right anchor makes the name end DistanceX pixels left of centre, 20 pixels below the
		// top; player 2 mirrors this on the right with a left anchor.
		_player1String.pixelOffset = new Vector2(Screen.width / 2 - DistanceX, Screen.height - 20);
		_texs[0] = _temp;
		
		_temp = Instantiate(GUITextObject, Vector3.zero, Quaternion.identity) as GameObject;
		_player2String = _temp.guiText;
		_player2String.text = _ccScript.Player2Name;
		_player2String.anchor = TextAnchor.MiddleLeft;
		_player2String.pixelOffset = new Vector2(Screen.width / 2 + DistanceX, Screen.height - 20);
		_texs[1] = _temp;
		
		_temp = Instantiate(GUITextObject, Vector3.zero, Quaternion.identity) as GameObject;
		_player1ScoreString = _temp.guiText;
		_player1ScoreString.text = "0";
		_player1ScoreString.color = Color.black;
		_player1ScoreString.anchor = TextAnchor.MiddleCenter;
		// Scores sit 5 pixels nearer the centre than the names: with DistanceX 45 on a 1080-wide
		// screen, player 1's score centres at x 500 and player 2's at 580.
		_player1ScoreString.pixelOffset = new Vector2(Screen.width / 2 - (DistanceX - 5), Screen.height - 52);
		_texs[2] = _temp;
		
		_temp = Instantiate(GUITextObject, Vector3.zero, Quaternion.identity) as GameObject;
		_player2ScoreString = _temp.guiText;
		_player2ScoreString.text = "0";
		_player2ScoreString.color = Color.black;
		_player2ScoreString.anchor = TextAnchor.MiddleCenter;
		_player2ScoreString.pixelOffset = new Vector2(Screen.width / 2 + (DistanceX - 5), Screen.height - 52);
		_texs[3] = _temp;
		
		// A z of -1 puts this 320 by 72 backdrop behind the texts at z 0, and width/2 - 160
		// centres it horizontally.
		_temp = Instantiate(GUITextureObject, Vector3.zero - new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
		_temp.guiTexture.pixelInset = new Rect(Screen.width / 2 - 160, Screen.height - 72, 320, 72);
		_temp.guiTexture.texture = ScoreBG;
		_texs[4] = _temp;
		
		_temp = Instantiate(GUITextureObject, Vector3.zero, Quaternion.identity) as GameObject;
		// Dim 10-pixel markers centred 38 pixels either side of centre; the -5 is half the marker
		// width.
		_temp.guiTexture.pixelInset = new Rect(Screen.width / 2 - 5 - 38, Screen.height - 24, 10, 10);
		_temp.guiTexture.texture = MoveTexture;
		_temp.guiTexture.color = new Color(0.2f, 0.2f, 0.2f, 1);
		_texs[5] = _temp;
		
		_temp = Instantiate(GUITextureObject, Vector3.zero, Quaternion.identity) as GameObject;
		_temp.guiTexture.pixelInset = new Rect(Screen.width / 2 - 5 + 38, Screen.height - 24, 10, 10);
		_temp.guiTexture.texture = MoveTexture;
		_temp.guiTexture.color = new Color(0.2f, 0.2f, 0.2f, 1);
		_texs[6] = _temp;
		
		// The bright marker at z 1 draws over the dim ones, and Update moves only this one between
		// the two positions.
		_temp = Instantiate(GUITextureObject, Vector3.zero + new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
		_temp.guiTexture.pixelInset = new Rect(Screen.width / 2 - 5 - 38, Screen.height - 24, 10, 10);
		_temp.guiTexture.texture = MoveTexture;
		_moveTex = _temp.guiTexture;
		_texs[7] = _temp;
		
		_temp = Instantiate(GUITextureObject, Vector3.zero, Quaternion.identity) as GameObject;
		// Screen.width * 272 / 1080 uses integer division: a 1920-wide screen gives 483, so the
		// backdrop is 506 wide from x 6 and the fill starts at x 16.
		_temp.guiTexture.pixelInset = new Rect(6, Screen.height - 54, Screen.width * 272 / 1080 + 23, 48);
		_temp.guiTexture.texture = ForceBG;
		_temp.guiTexture.color = new Color(0.2f, 0.2f, 0.2f, 1);
		// CameraController receives the bar pair so it can show or hide them; Update resizes the
		// bar only while enabled.
		_ccScript.Textures[0] = _temp.guiTexture;
		
		_temp = Instantiate(GUITextureObject, Vector3.zero + new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
		_temp.guiTexture.pixelInset = new Rect(16, Screen.height - 37, Screen.width * 272 / 1080, 16);
		_temp.guiTexture.texture = ForceFG;
		_forceTex = _temp.guiTexture;
		_ccScript.Textures[1] = _forceTex;
	}
	
	void Update() {
		if (!_ccScript.GameEnded) {
			// Concatenating with string.Empty turns the integer scores into text.
			_player1ScoreString.text = string.Empty + _ccScript.Player1Score;
			_player2ScoreString.text = string.Empty + _ccScript.Player2Score;
			
			// WhoseTurn false means player 1, so the marker goes over the left side.
			if (!_ccScript.WhoseTurn) {
				_moveTex.pixelInset = new Rect(Screen.width / 2 - 5 - 38, Screen.height - 24, 10, 10);
			} else {
				_moveTex.pixelInset = new Rect(Screen.width / 2 - 5 + 38, Screen.height - 24, 10, 10);
			}
			
			// Moves at most 1.5 units per second toward 2.4 minus the cue z; a _cueZ of 1.4 gives
			// a target of 1.0, a full bar, reached from 0 in about two thirds of a second.
			_forcePos = Mathf.MoveTowards(_forcePos, 2.4f - _ccScript._cueZ, Time.deltaTime * 1.5f);
			
			if (_forceTex.enabled) {
				// The integer base width is computed before scaling by _forcePos, so at 1920 wide
				// a _forcePos of 0.5 gives a fill 241.5 pixels wide.
				_forceTex.pixelInset = new Rect(16, Screen.height - 37, Screen.width * 272 / 1080 * _forcePos, 16);
			}
		}
	}
	
	/// <summary>
	/// Reached through CameraController's SendMessage when the game ends; must run once, because
	/// _texs entries are destroyed and reused.
	/// </summary>
	private void ShowWinGUI() {
		foreach (GameObject go in _texs) {
			Destroy(go);
		}
		
		// The win backdrop is 400 by 400 and centred; the texts that follow use z 1 so they draw
		// over it.
		_temp = Instantiate(GUITextureObject, Vector3.zero, Quaternion.identity) as GameObject;
		_temp.guiTexture.pixelInset = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 400);
		_temp.guiTexture.texture = WinBG;
		
		_temp = Instantiate(GUITextObject, Vector3.zero + new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
		// Language 0 selects English and any other value Russian; the higher score names the
		// winner, and equal scores give a draw.
		if (PlayerPrefs.GetInt("Language") == 0) {
			if (_ccScript.Player1Score > _ccScript.Player2Score) {
				_temp.guiText.text = _ccScript.Player1Name + " win!";
			} else if (_ccScript.Player1Score < _ccScript.Player2Score) {
				_temp.guiText.text = _ccScript.Player2Name + " win!";
			} else {
				_temp.guiText.text = "Draw!";
			}
		} else {
			if (_ccScript.Player1Score > _ccScript.Player2Score) {
				_temp.guiText.text = _ccScript.Player1Name + " победил!";
			} else if (_ccScript.Player1Score < _ccScript.Player2Score) {
				_temp.guiText.text = _ccScript.Player2Name + " победил!";
			} else {
				_temp.guiText.text = "Ничья!";
			}
		}
		
		_temp.guiText.anchor = TextAnchor.MiddleCenter;
		_temp.guiText.fontSize = 20;
		_temp.guiText.pixelOffset = new Vector2(Screen.width / 2, Screen.height / 2 + 150);
		_texs[2] = _temp;
		
		_temp = Instantiate(GUITextObject, Vector3.zero + new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
		_temp.guiText.anchor = TextAnchor.MiddleCenter;
		_temp.guiText.pixelOffset = new Vector2(Screen.width / 2, Screen.height / 2 + 100);
		if (PlayerPrefs.GetInt("Language") == 0) {
			_temp.guiText.text = _ccScript.Player1Name + " score: " + _ccScript.Player1Score +
				"\n" + _ccScript.Player2Name + " score: " + _ccScript.Player2Score;
		} else {
			_temp.guiText.text = "Счёт " + _ccScript.Player1Name + ": " + _ccScript.Player1Score +
				"\nСчёт " + _ccScript.Player2Name + ": " + _ccScript.Player2Score;
		}
		
		// The menu and replay buttons are spawned from prefabs and are not tracked here.
		Instantiate(GUIButtonMenuObject, new Vector3(0, 0, 1), Quaternion.identity);
		Instantiate(GUIButtonReplayObject, new Vector3(0, 0, 1), Quaternion.identity);
	}
}
