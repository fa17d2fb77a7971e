/*
 * Runs one pool match. It reads the opponent mode and player names, then finds the cue ball and
 * fifteen numbered balls by name. Each frame it takes either mouse input or the computer's move,
 * steers the cue or the placement marker, waits for the balls to settle and checks for a winner.
 * WhoseTurn false means player 1; in WithPC games true means the computer. A shot sets _ballPushed
 * and a one-second _timer, which BallState clears once every ball stops, passing the turn if
 * ThisTurnBalls stayed zero.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	
public bool WithPC;
public bool WhoseTurn;
public int ThisTurnBalls;

public int Player1Score;
public int Player2Score;

	
public Transform Target;
private Transform _T;

private Transform _camT;
private Transform _cueT;
private Transform _posT;
public float _cueZ = 2.4f;

private float _cueX;
private float _cueY;

private MouseLook _mouseScript;

private Ray _ray;
private RaycastHit _hit;

/// <summary>
/// Index 0 holds the cue ball and 1–15 the numbered balls; entries compare equal to null once their
/// ball is destroyed.
/// </summary>
private Rigidbody[] _balls = new Rigidbody[16];


private bool _ballPushed;
private float _timer = 1f;
private float _pcTimer = 0.5f;

private GameObject _mainCamera;
private GameObject _tableCamera;

public GameObject PlaceTarget;
private GameObject _placeTarget;

private bool _placeMode;
private bool _canPlace;

private Collider[] _colliders;

public bool GameEnded;

public GUITexture[] Textures;

public string Player1Name = "Player 1";
public string Player2Name = "Player 2";

/// <summary>
/// _shoot is set by the shoot component and consumed by MouseState; _mheel is a per-frame cue
/// distance change that GameState applies and then resets to zero.
/// </summary>
public bool _shoot;
public float _mheel;

void Awake () {
	// Any stored value other than 1, including a missing key, means two human players.
	if (PlayerPrefs.GetInt ("WithPC") == 1) {
		WithPC = true;
	} else {
		WithPC = false;
	}
}



void Start () {
	
//AdMob BannerAd bottom Banner
AdmobAd.Instance().Init(AdRouter.BannerAdUnitId);
AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.BottomCenter);
AdmobAd.Instance().ShowBannerAd();
	
_T = transform;
_camT = _T.FindChild("Main Camera");		
_cueT = _camT.FindChild("Cue");
_posT = _cueT.FindChild("Position");
	
_mainCamera = _camT.FindChild("Camera").gameObject;
_tableCamera = GameObject.Find("TableCamera");
_tableCamera.SetActive(false);
	
_mouseScript = GetComponent<MouseLook>();
Target = GameObject.Find("Ball Main").transform;

	
// Each of "Ball 1" to "Ball 15" must exist at start, or Find returns null and reading rigidbody
// throws.
for (int i = 1; i <= 15; i++) {
_balls[i] = GameObject.Find("Ball " + i).rigidbody;
}
	
	_balls[0] = Target.rigidbody;

if (WithPC) {
	// An empty stored name keeps the default.
	if (PlayerPrefs.GetString("Player1Name") != string.Empty) {
		Player1Name = PlayerPrefs.GetString("Player1Name");
	}
	if (PlayerPrefs.GetInt("Language") == 0) {
		Player2Name = "Computer";
	} else {
		Player2Name = "Компьютер";
	}
}else{
	if (PlayerPrefs.GetString("Player1Name") != string.Empty) {
		Player1Name = PlayerPrefs.GetString("Player1Name");
	}
	if (PlayerPrefs.GetString("Player2Name") != string.Empty) {
		Player2Name = PlayerPrefs.GetString("Player2Name");
	}
}
	
}
	
void Update () {
if(Input.GetKeyDown(KeyCode.Escape)){
AdmobAd.Instance().DestroyBannerAd();

Application.LoadLevel("Menu");
}
	
// Human input runs in two-player games and on player 1's turn against the computer; otherwise
// ComputerAI acts.
if (!WithPC || (WithPC && !WhoseTurn)) {
	MouseState();
} else {
	ComputerAI();
}
	
	
if (_placeMode) {
PlaceState();
} else {
GameState();
}
	
// ChangeToWin runs last, so score changes made by Cheats this frame are checked in the same frame.
BallState();
Cheats();
ChangeToWin();
}



/// <summary>
/// Entering spawns the marker at MarkerForPlaceTarget and switches to the table camera with cue and
/// textures hidden; leaving destroys the marker and shows cue and textures only if a human shoots
/// next.
/// </summary>
public void PlaceMode(bool _state) {
if (_state) {
audio.Play();
_placeMode = true;
_tableCamera.SetActive(true);
_cueT.gameObject.SetActive(false);
TexturesMode(false);
_placeTarget = Instantiate(PlaceTarget, GameObject.Find("MarkerForPlaceTarget").transform.position, Quaternion.identity) as GameObject;
} else {
_placeMode = false;
_tableCamera.SetActive(false);
	if (!WithPC || (WithPC && !WhoseTurn)) {
_cueT.gameObject.SetActive(true);
TexturesMode(true);
	}
Destroy(_placeTarget);
}
}

/// <summary>
/// Moves the first numbered ball still present, in array order, to the marker spot and stops it;
/// false does nothing.
/// </summary>
public void PlaceModeCheat(bool _state) {
if (_state) {
foreach(Rigidbody rigid in _balls) {
if (rigid != null && rigid.gameObject.tag != "MainBall" ) {
rigid.velocity = Vector3.zero;
rigid.transform.position = GameObject.Find("MarkerForPlaceTarget").transform.position;
break;
}
}
}
}



void GameState () {
if (!GameEnded) {
_T.position = Target.position;
	
// The rig is moved onto the cue ball first, so the camera aims at the ball's current position.
_camT.rotation = Quaternion.LookRotation(_T.position - _camT.position);
	
// At 0.01 the wheel change is ignored; otherwise 2.4 + (−0.1) gives 2.3, and repeated pulls stop
// at 1.4.
if (_cueZ != 0.01f) {
_cueZ = Mathf.Clamp(_cueZ + _mheel, 1.4f, 2.4f);
}
_mheel = 0;

// The cue eases toward its target at 1.5 units per second instead of jumping.
_cueT.localPosition = Vector3.MoveTowards(_cueT.localPosition, new Vector3(_cueX, _cueY, _cueZ) , Time.deltaTime * 1.5f);
	
Debug.DrawRay(_cueT.position, _cueT.right);
// Where the cue's right axis hits the cue ball becomes the force point _posT used by MouseState; a
// miss keeps the previous point.
if(Physics.Raycast(_cueT.position, _cueT.right, out _hit, 100)){
if (_hit.collider.tag == "MainBall") {
_posT.position = _hit.point;
}
}
}
}



/// <summary>
/// Reached by SendMessage when a numbered ball enters a pocket; it credits the shooter and counts
/// the ball, so the turn is kept.
/// </summary>
private void AddGoal () {
ThisTurnBalls++;
if (!WhoseTurn) {
Player1Score++;
} else {
Player2Score++;
}
audio.Play();
}



void ChangeToWin(){
	if (!GameEnded) {
	// The game ends when all 15 balls are scored or one lead exceeds the balls left: at 8 to 0, a
	// lead of 8 is more than 15 − 8 = 7.
	if (Player1Score + Player2Score >= 15 || 
	(Player2Score - Player1Score) > 15 - (Player2Score + Player1Score) ||
	(Player1Score - Player2Score) > 15 - (Player2Score + Player1Score)) {
		GameEnded = true;
		TexturesMode(false);
		_cueT.gameObject.SetActive(false);
		SendMessage("ShowWinGUI");
	}
	}
}



void BallState () {
if (_ballPushed) {
_timer = _timer - Time.deltaTime;
// The one-second wait keeps CheckBalls from reporting rest before the struck ball has started
// moving.
if(_timer <= 0 && CheckBalls()){
if (ThisTurnBalls == 0) {
WhoseTurn = !WhoseTurn;
}
if (!_placeMode && !GameEnded) {
	if (!WithPC || (WithPC && !WhoseTurn)) {
_cueT.gameObject.SetActive(true);
TexturesMode(true);
	}
}
_ballPushed = false;
// Spin offsets and the per-turn count are reset for the next shot.
_cueX = 0;
_cueY = 0;
ThisTurnBalls = 0;
}
}
}



void PlaceState(){
if(_placeTarget != null && !GameEnded){
// The marker follows the mouse only on a human's turn; OverlapSphere with radius 0.5 then counts
// nearby colliders.
_ray = _tableCamera.camera.ScreenPointToRay(Input.mousePosition);

if(Physics.Raycast(_ray, out _hit, 100)){
	if (!WithPC || (WithPC && !WhoseTurn)) {
_placeTarget.transform.position = _hit.point;
	}
_colliders = Physics.OverlapSphere(_placeTarget.transform.position, 0.5f);
// The marker is orange while balls still roll, green over the Grid with at most two colliders
// nearby, and red otherwise; only green allows placing. A tint alpha of 100/255 is about 0.39.
if (_ballPushed) {
_placeTarget.transform.FindChild("Graphics").light.color = new Color(1f, 0.5f, 0f, 1f);
_placeTarget.transform.FindChild("Graphics").renderer.material.SetColor("_TintColor", new Color(1f, 0.5f, 0f, 1 / 255f * 100));
_canPlace = false;

}else if(!_ballPushed && _hit.collider.tag == "Grid" && _colliders.Length <= 2){
_placeTarget.transform.FindChild("Graphics").light.color = Color.green;
_placeTarget.transform.FindChild("Graphics").renderer.material.SetColor("_TintColor", new Color(0f, 1f, 0, 1 / 255f * 100));
_canPlace = true;
}else{
_placeTarget.transform.FindChild("Graphics").light.color = Color.red;
_placeTarget.transform.FindChild("Graphics").renderer.material.SetColor("_TintColor", new Color(1f, 0f, 0, 1 / 255f * 100));
_canPlace = false;
}
}else{
_canPlace = false;
}
}
}



void MouseState(){
if(!GameEnded){
// A click places the cue ball only in place mode, with no shot in progress and a green marker.
if (Input.GetMouseButtonDown(0) && !_ballPushed && _placeMode && _canPlace) {
	if (!WithPC || (WithPC && !WhoseTurn)) {
Target.position = _placeTarget.transform.FindChild("Graphics").position;
PlaceMode(false);
	}
}
if (_shoot && !_ballPushed) {
	_shoot = false;
if (!_placeMode) {
_camT.FindChild("Camera").audio.Play();
// Force points from the contact point through the ball centre and is applied at that point, so an
// off-centre point adds torque.
Target.rigidbody.AddForceAtPosition((Target.position - _posT.position).normalized * (400f * Mathf.Abs(2.45f - _cueZ)), _posT.position);
_cueT.gameObject.SetActive(false);
TexturesMode(false);
_ballPushed = true;
_timer = 1;
}
}

// Holding the right button suspends MouseLook and drags the cue tip within ±0.1 horizontally and
// ±0.05 vertically, at one eighth of the mouse axis.
if (Input.GetMouseButton(1)) {
if (_mouseScript.enabled) {
_mouseScript.enabled = false;
}	
_cueX = Mathf.Clamp(_cueX + Input.GetAxis ("Mouse X") / 8, -0.1f, 0.1f);
_cueY = Mathf.Clamp(_cueY + Input.GetAxis ("Mouse Y") / 8, -0.05f, 0.05f);
}else if (!_mouseScript.enabled) {
_mouseScript.enabled = true;
}
}
}



/// <summary>
/// Returns false while any ball moves faster than 0.05; slower balls are snapped to rest so the
/// table can settle.
/// </summary>
private bool CheckBalls () {
foreach(Rigidbody rigid in _balls) {
if (rigid != null) {
if (rigid.velocity.magnitude != 0) {
if (rigid.velocity.magnitude <= 0.05f) {
rigid.velocity = Vector3.zero;
}else{
return false;
}
}
}
}
return true;
}



void Cheats(){
if(Input.GetKey(KeyCode.C)){
if (Input.GetKeyDown(KeyCode.P)) {
PlaceMode(true);
}
	
if (Input.GetKeyDown(KeyCode.S)) {
foreach(Rigidbody rigid in _balls) {
if (rigid != null) {
rigid.velocity = Vector3.zero;
}
}
}
	
if (Input.GetKeyDown(KeyCode.I)) {
if (_cueZ != 0.01f) {
_cueZ = 0.01f;
}else{
_cueZ = 1.4f;
}
}
	
if (Input.GetKeyDown(KeyCode.Alpha1) && !GameEnded) {
foreach(Rigidbody rigid in _balls) {
if (rigid != null) {
Destroy(rigid.gameObject);
}
}
Player2Score = 0;
Player1Score = 15;
}
	
if (Input.GetKeyDown(KeyCode.Alpha2) && !GameEnded) {
foreach(Rigidbody rigid in _balls) {
if (rigid != null) {
Destroy(rigid.gameObject);
}
}
Player2Score = 15;
Player1Score = 0;
}

if (Input.GetKeyDown(KeyCode.O)) {
PlaceModeCheat(true);
}	
}
}



/// <summary>
/// Null entries in Textures are skipped.
/// </summary>
void TexturesMode (bool _mode) {
if (_mode) {
foreach(GUITexture texture in Textures) {
if (texture != null) {
texture.enabled = true;
}
}
}else{
foreach(GUITexture texture in Textures) {
if (texture != null) {
texture.enabled = false;
}
}
}
}



void ComputerAI () {
// Each action resets the timer to a random 0.5–1 s; between actions it only counts down.
if (_pcTimer <= 0 && !GameEnded ) {
if (_placeMode && !_ballPushed) {
// The computer always puts the cue ball on the marker spot.
_placeTarget.transform.position = GameObject.Find("MarkerForPlaceTarget").transform.position;
Target.position = _placeTarget.transform.FindChild("Graphics").position;
_pcTimer = Random.Range(0.2f, 0.4f);
PlaceMode(false);
}else if(!_placeMode && !_ballPushed){
Transform ballToShoot = null;
// Passes repeat until a numbered ball wins a coin flip, with each ball in array order having a
// one-in-two chance.
while (ballToShoot == null) {
foreach(Rigidbody rigid in _balls) {
if (rigid != null && rigid.gameObject.tag != "MainBall" ) {
if (Random.Range(0, 2) == 1) {
ballToShoot = rigid.transform;
break;
}else if(ballToShoot != null){
break;
}
}
}
}
print(ballToShoot.name);
_camT.FindChild("Camera").audio.Play();
// A _cueZ of 1.4–2.2 gives a force between 420 and 100, aimed at the chosen ball with a random
// offset of up to 0.3 in x and z.
_cueZ = Random.Range(1.4f, 2.2f);
Target.rigidbody.AddForceAtPosition((ballToShoot.position + new Vector3(Random.Range(0.3f, -0.3f), 0f, Random.Range(0.3f, -0.3f)) - Target.position).normalized * (400f * Mathf.Abs(2.45f - _cueZ)), ballToShoot.position);
_ballPushed = true;
_timer = 1;
}
	_pcTimer = Random.Range(0.5f, 1f);
}else{
	_pcTimer = _pcTimer - Time.deltaTime;
}
}
}
