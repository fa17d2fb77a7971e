// The scenes, the example's data, built in code as Unity would load them from the editor's scene files.
// They hold only what the scripts look up, by the names and tags the scripts use; every texture is a
// blank placeholder that only has a name.
using UnityEngine;

static class Scenes {
	/// <summary>
	/// Build matches Menu, TwoPlayers, Analytics and OverlayTester by name; every other name,
	/// including the three Sample scenes, falls to the default case and gets the same two
	/// Chartboost test objects.
	/// </summary>
	public static readonly string[] Names = { "Menu", "TwoPlayers", "SampleScene", "SampleSceneNext1", "SampleSceneNext2", "Analytics", "OverlayTester" };

	/// <summary>
	/// Every object made here joins the engine's object list through the GameObject constructor;
	/// nothing is returned.
	/// </summary>
	public static void Build (string level) {
		switch (level) {
		case "Menu": Menu (); break;
		case "TwoPlayers": TwoPlayers (); break;
		case "Analytics":
			var ga = Obj ("Analytics").AddComponent<CGoogleAnalytics> ();
			ga.profileId = "UA-0000000-1";
			ga.appname = "Billiards";
			ga.gameObject.AddComponent<Sample> ().ga = ga;
			break;
		case "OverlayTester":
			Overlay ();
			Obj ("Tester").AddComponent<OverlayTester> ();
			Obj ("Controller").AddComponent<controller> ();
			break;
		default:
			Obj ("ChartboostAdTest").AddComponent<ChartboostAdTest> ();
			// The agent and the listener end up on one object, because AddComponent returns the
			// agent, whose gameObject is the new object.
			Obj ("ChartboostAdListener").AddComponent<ChartboostAdAgent> ().gameObject.AddComponent<ChartboostAdListener> ();
			break;
		}
	}

	static void Menu () {
		// The five main buttons are tagged "Menu", shown, with Type 0 to 4. The two name buttons
		// are tagged "Settings", hidden, with Type -1 and SubType 0 or 1. Back and Save share Type
		// 6 and differ only by SubType.
		Button ("Button With Computer", "Menu", 0, 0, "Play with computer", "Игра с компьютером", true);
		Button ("Button Two Players", "Menu", 1, 0, "Two players", "Два игрока", true);
		Button ("Button Developers", "Menu", 2, 0, "Developers", "К разработчикам", true);
		Button ("Button Settings", "Menu", 3, 0, "Settings", "Настройки", true);
		Button ("Button Exit", "Menu", 4, 0, "Exit", "Выход", true);
		Button ("Change Name 1", "Settings", -1, 0, "Player 1 name", "Имя игрока 1", false);
		Button ("Change Name 2", "Settings", -1, 1, "Player 2 name", "Имя игрока 2", false);
		Button ("Button Back", "Untagged", 6, 0, "Back", "Назад", false);
		Button ("Button Save and Back", "Untagged", 6, 1, "Save and back", "Сохранить", false);
		var developers = Obj ("Developers");
		// The developers page has a zero-size inset and a disabled texture, so it starts hidden;
		// Type 11 tells it apart.
		Texture (developers, "developers", new Rect (), 0);
		developers.guiTexture.enabled = false;
		developers.AddComponent<MenuButtons> ().Type = 11;
		var title = Obj ("Title");
		// The title's GUITexture starts with no texture; only the Localization component holds the
		// English and Russian ones.
		title.AddComponent<GUITexture> ();
		title.AddComponent<MenuButtons> ().Type = 10;
		var titleTexts = title.AddComponent<Localization> ();
		titleTexts.EnglishTexture = new Texture ("title_en");
		titleTexts.RussianTexture = new Texture ("title_ru");
		// Runs for players 1 and 2, making a hidden label marked Base and a hidden field whose
		// text starts as "Player 1" or "Player 2".
		for (int player = 1; player <= 2; player++) {
			var label = Obj ("Player" + player + "NameString");
			label.AddComponent<GUIText> ().enabled = false;
			label.AddComponent<SetPlayerName> ().Base = true;
			Texts (label, "Player " + player + " name:", "Имя игрока " + player + ":");
			var field = Obj ("Player " + player + " Name");
			field.AddComponent<GUIText> ().text = "Player " + player;
			field.guiText.enabled = false;
			field.AddComponent<SetPlayerName> ();
			field.AddComponent<AudioSource> ();
		}

		GameObject cam = Camera2D ();
		cam.AddComponent<singleplayres> ().cam = cam;
		var main = Obj ("Main Camera");
		main.AddComponent<Camera> ();
		// Positions are screen pixels because Camera2D maps one world unit to one pixel; each
		// sprite gets a 200 by 100 box centred there.
		Sprite ("Sprite Single", "single", 150, 600);
		Sprite ("Sprite Two Players", "2players", 150, 480);
		var exitButton = Sprite ("Sprite Exit", "Untagged", 1000, 670).AddComponent<exit> ();
		exitButton.cam = cam;
		exitButton.cam2 = main;

		var ads = Obj ("Ads");
		var admob = ads.AddComponent<AdmobAdAgent> ();
		admob.interstitialAdUnitIdAndroid = "admob-interstitial-unit";
		admob.bannerAdUnitIdAndroid = "admob-banner-unit";
		var chartboost = ads.AddComponent<ChartboostAdAgent> ();
		chartboost.appIdAndroid = "chartboost-app";
		chartboost.appSignatureAndroid = "chartboost-signature";
		var manager = ads.AddComponent<AdManager> ();
		manager.AdmobAgent = admob;
		manager.ChartboostAgent = chartboost;
		ads.AddComponent<ChartboostAdListener> ();

		var logo = Obj ("Logo");
		// z 5 puts the logo above z 0 textures; the overlay built next uses z 10 and is drawn
		// above it.
		Texture (logo, "logo", new Rect (20, 20, 200, 100), 5);
		logo.AddComponent<logoback> ();
		Overlay ();
		var decoration = Obj ("Decoration");
		decoration.AddComponent<Renderer> ();
		decoration.AddComponent<Rotator> ();
	}

	static void TwoPlayers () {
		// A centre at y -0.5 and a height of 1 put the table top at y 0; the table spans x -5 to 5
		// and z -2.5 to 2.5.
		var table = Obj ("Table", "Grid").AddComponent<BoxCollider> ();
		table.center = new Vector3 (0, -0.5f, 0);
		table.size = new Vector3 (10, 1, 5);
		for (int i = 0; i < 6; i++) {
			var pocket = Obj ("Pocket " + (i + 1));
			// i % 3 * 5 - 5 gives x -5, 0 and 5, and i < 3 picks z -2.5 for pockets 1 to 3 and 2.5
			// for pockets 4 to 6: the four corners and the middle of each long side. Height 0.15
			// is one ball radius above the top.
			pocket.transform.position = new Vector3 (i % 3 * 5 - 5, 0.15f, i < 3 ? -2.5f : 2.5f);
			var hole = pocket.AddComponent<SphereCollider> ();
			hole.isTrigger = true;
			hole.radius = 0.3f;
			pocket.AddComponent<GetBallsShit> ();
		}
		var impact = new AudioClip ("impact");
		Ball ("Ball Main", "MainBall", new Vector3 (-2.5f, 0.15f, 0), impact);
		// Five rows of row + 1 balls make a 15-ball triangle, numbered Ball 1 to Ball 15 by n.
		// Rows are 0.262 apart in x and balls 0.302 apart in z, centred on z 0, so row 2 gives z
		// -0.302, 0 and 0.302. Neighbours in adjacent rows are about 0.3024 apart, just over the
		// 0.3 diameter, so no balls overlap.
		for (int row = 0, n = 1; row < 5; row++) {
			for (int i = 0; i <= row; i++) {
				Ball ("Ball " + n++, "Ball", new Vector3 (2 + row * 0.262f, 0.15f, (i - row / 2f) * 0.302f), impact);
			}
		}

		GameObject cam = Camera2D ();
		var camPos = Obj ("CamPos");
		camPos.transform.position = new Vector3 (-2.5f, 0.15f, 0);
		// Turning 90 degrees about y points the local forward axis, +z, along +x, from the cue
		// ball toward the rack.
		camPos.transform.rotation = Quaternion.Euler (0, 90, 0);
		var controller = camPos.AddComponent<CameraController> ();
		var ui = camPos.AddComponent<Interface> ();
		camPos.AddComponent<MouseLook> ().cam = cam;
		camPos.AddComponent<AudioSource> ();
		var mainCamera = Obj ("Main Camera", "Untagged", camPos);
		// Children are placed after parenting, so this position is in CamPos's frame: the camera
		// ends 3 behind the cue ball along x and 0.6 up, at world (-5.5, 0.75, 0).
		mainCamera.transform.localPosition = new Vector3 (0, 0.6f, -3);
		var cue = Obj ("Cue", "Untagged", mainCamera);
		// The cue sits 2.4 in front of the camera, turned -90 degrees about y; its Position child
		// sits at the cue's own origin.
		cue.transform.localPosition = new Vector3 (0, 0, 2.4f);
		cue.transform.localRotation = Quaternion.Euler (0, -90, 0);
		Obj ("Position", "Untagged", cue);
		var view = Obj ("Camera", "Untagged", mainCamera);
		view.AddComponent<Camera> ();
		view.AddComponent<AudioSource> ();
		var shootButton = Sprite ("Shoot", "shoot", 980, 120).AddComponent<shoot> ();
		shootButton.cam = cam;
		shootButton.camc = camPos;

		var tableCamera = Obj ("TableCamera");
		tableCamera.transform.position = new Vector3 (0, 10, 0);
		// Ten units above the centre and pitched 90 degrees about x, so the camera's forward axis
		// points straight down at the table.
		tableCamera.transform.rotation = Quaternion.Euler (90, 0, 0);
		tableCamera.AddComponent<Camera> ();
		Obj ("MarkerForPlaceTarget").transform.position = new Vector3 (-2.5f, 0, 0);
		var placeTarget = Obj ("PlaceTarget");
		var graphics = Obj ("Graphics", "Untagged", placeTarget);
		graphics.transform.localPosition = new Vector3 (0, 0.15f, 0);
		graphics.AddComponent<Light> ();
		graphics.AddComponent<Renderer> ();
		controller.PlaceTarget = Engine.Prefab (placeTarget);

		ui.GUITextObject = Engine.Prefab (Obj ("GUIText"));
		ui.GUITextObject.AddComponent<GUIText> ();
		ui.GUITextureObject = Engine.Prefab (Obj ("GUITexture"));
		ui.GUITextureObject.AddComponent<GUITexture> ();
		ui.GUIButtonMenuObject = GameButton ("Button Menu", 0, "Menu", "Меню");
		ui.GUIButtonReplayObject = GameButton ("Button Replay", 1, "Replay", "Заново");
		ui.ScoreBG = new Texture ("score_bg");
		ui.MoveTexture = new Texture ("turn");
		ui.ForceBG = new Texture ("force_bg");
		ui.ForceFG = new Texture ("force");
		ui.WinBG = new Texture ("win_bg");
	}

	/// <summary>
	/// Tag defaults to "Untagged" and parent to none; parenting happens here, before the caller
	/// sets positions, which then count in the parent's frame.
	/// </summary>
	static GameObject Obj (string name, string tag = "Untagged", GameObject parent = null) {
		var go = new GameObject (name);
		go.tag = tag;
		if (parent) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	/// <summary>
	/// z goes on the transform, not the inset, since the inset is only the pixel rectangle.
	/// </summary>
	static void Texture (GameObject go, string texture, Rect inset, float z) {
		var t = go.AddComponent<GUITexture> ();
		t.texture = new Texture (texture);
		t.pixelInset = inset;
		go.transform.position = new Vector3 (0, 0, z);
	}

	static void Texts (GameObject go, string english, string russian) {
		var texts = go.AddComponent<Localization> ();
		texts.EnglishText = english;
		texts.RussianText = russian;
	}

	/// <summary>A menu button: texture with hover, sound and a localized "Text" child.</summary>
	static void Button (string name, string tag, int type, int subType, string english, string russian, bool shown) {
		var go = Obj (name, tag);
		go.AddComponent<GUITexture> ().enabled = shown;
		var hover = go.AddComponent<ButtonHover> ();
		hover.Normal = new Texture ("button");
		hover.Hover = new Texture ("button_hover");
		go.AddComponent<AudioSource> ();
		var button = go.AddComponent<MenuButtons> ();
		button.Type = type;
		button.SubType = subType;
		var text = Obj ("Text", "Untagged", go);
		// The Text child takes the same shown flag, so a hidden button hides its label too.
		text.AddComponent<GUIText> ().enabled = shown;
		Texts (text, english, russian);
	}

	static GameObject GameButton (string name, int type, string english, string russian) {
		var go = Obj (name);
		go.AddComponent<GUITexture> ().texture = new Texture ("button");
		go.AddComponent<GameButtons> ().Type = type;
		var text = Obj ("Text", "Untagged", go);
		text.AddComponent<GUIText> ();
		Texts (text, english, russian);
		return Engine.Prefab (go);
	}

	/// <summary>An orthographic camera whose world units are screen pixels, for the 2D sprites.</summary>
	static GameObject Camera2D () {
		var go = Obj ("Camera2D");
		var camera = go.AddComponent<Camera> ();
		camera.orthographic = true;
		// Half the screen height as orthographic size gives one unit per pixel, and placing the
		// camera at the screen centre makes world x and y equal screen x and y: ScreenToWorldPoint
		// of (x, y, z) gives (x, y, z - 10).
		camera.orthographicSize = Screen.height / 2f;
		go.transform.position = new Vector3 (Screen.width / 2f, Screen.height / 2f, -10);
		return go;
	}

	static GameObject Sprite (string name, string tag, float x, float y) {
		var go = Obj (name, tag);
		go.transform.position = new Vector3 (x, y, 0);
		go.AddComponent<BoxCollider2D> ().size = new Vector2 (200, 100);
		return go;
	}

	static void Overlay () {
		var overlay = Obj ("PlayCalratro");
		// The overlay is 340 by 300 pixels, 20 from the right edge and centred vertically; z 10
		// draws it above the menu's logo.
		Texture (overlay, "promo", new Rect (Screen.width - 360, Screen.height / 2 - 150, 340, 300), 10);
		overlay.AddComponent<playjowee> ().exitTexture = new Texture ("promo_exit");
	}

	static void Ball (string name, string tag, Vector3 position, AudioClip impact) {
		var ball = Obj (name, tag);
		ball.transform.position = position;
		// Every ball gets drag 1 and radius 0.15, and all of them share the one impact clip passed
		// in.
		ball.AddComponent<Rigidbody> ().drag = 1;
		ball.AddComponent<SphereCollider> ().radius = 0.15f;
		ball.AddComponent<OtherBall> ().Impact = impact;
		ball.AddComponent<AudioSource> ();
	}
}
