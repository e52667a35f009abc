// The start's scene: what the Unity editor's scene and prefabs held, built in code with blank
// placeholder art (textures, clips and sprites are empty named objects). Only the scripts act.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Build is the one public entry. It sets the screen size, adds the camera and the _GameEngine
/// object, then fills the menus and the gameplay. The templates it makes end up in fields of the
/// engine, the menu controller and the scripts, with placeholder textures and clips standing in for
/// art.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Arguments run x, z, y because the game works in the x-z plane and y is height above it; the
	/// camera below sits at (0, 20, -10). With a parent the position is local. The tag is left
	/// alone when null, but the layer is always written (0 by default).
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float z = 0, float y = 0, string tag = null, int layer = 0)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		if (tag != null) g.tag = tag;
		g.layer = layer;
		return g;
	}
	static GameObject Prefab(GameObject g) { return Runtime.Prefab(g); }
	/// <summary>
	/// The collider is always 1 high in y; sx and sz give its width and depth in the x-z plane (2
	/// by 1 unless given). It returns the object so calls can be nested.
	/// </summary>
	static GameObject Box(GameObject g, float sx = 2, float sz = 1, bool trigger = false)
	{
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.size = new Vector3(sx, 1, sz);
		b.isTrigger = trigger;
		return g;
	}
	/// <summary>
	/// Same chaining as Box; only the radius and trigger flag are set, centred on the object.
	/// </summary>
	static GameObject Sphere(GameObject g, float r = 0.5f, bool trigger = false)
	{
		SphereCollider s = g.AddComponent<SphereCollider>();
		s.radius = r;
		s.isTrigger = trigger;
		return g;
	}
	/// <summary>A button the scripts find by raycast: a collider named as they expect.</summary>
	static GameObject Button(string name, GameObject parent, float x, float z, float y = 1) { return Box(Obj(name, parent, x, z, y), 4, 2); }
	/// <summary>
	/// Lifted to y = 1 and given a Renderer beside the TextMesh. It returns the TextMesh, so
	/// callers needing the object use .gameObject.
	/// </summary>
	static TextMesh Label(string name, GameObject parent, float x = 0, float z = 0, string text = "")
	{
		GameObject g = Obj(name, parent, x, z, 1);
		g.AddComponent<Renderer>();
		TextMesh t = g.AddComponent<TextMesh>();
		t.text = text;
		return t;
	}
	/// <summary>
	/// A screen text with no Renderer, placed at the parent's origin.
	/// </summary>
	static GUIText GuiLabel(string name, GameObject parent)
	{
		GUIText t = Obj(name, parent).AddComponent<GUIText>();
		return t;
	}
	/// <summary>
	/// Renderer only and no collider, so downward raycasts and taps never hit it.
	/// </summary>
	static GameObject Visual(string name, GameObject parent, float x = 0, float z = 0)
	{
		GameObject g = Obj(name, parent, x, z);
		g.AddComponent<Renderer>();
		return g;
	}
	/// <summary>
	/// Empty textures that carry only a name, so scripts get non-null objects to assign.
	/// </summary>
	static Texture2D Tex(string name) { return new Texture2D { name = name }; }
	/// <summary>
	/// Names run from 0: Texes("pack", 5) gives pack0 to pack4, and n = 0 gives an empty array.
	/// </summary>
	static Texture2D[] Texes(string name, int n) { return Enumerable.Range(0, n).Select(i => Tex(name + i)).ToArray(); }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	/// <summary>
	/// Always 20 frames a second; loops defaults to -1 and the end action to doing nothing.
	/// </summary>
	static TextureAnim Anim(string name, int frames = 4, int loops = -1, TextureAnim.ANIM_END_ACTION end = TextureAnim.ANIM_END_ACTION.Do_Nothing)
	{
		return new TextureAnim { name = name, frameCount = frames, framerate = 20, loopCycles = loops, onAnimEnd = end };
	}
	/// <summary>
	/// Each name becomes a 4-frame anim from Anim's defaults. With no names the list is empty,
	/// which Effect and the pop sprite then replace.
	/// </summary>
	static PackedSprite Sprite(GameObject g, params string[] anims)
	{
		g.AddComponent<Renderer>();
		PackedSprite ps = g.AddComponent<PackedSprite>();
		ps.textureAnimations = anims.Select(a => Anim(a)).ToArray();
		return ps;
	}
	/// <summary>An effect that plays once and removes itself.</summary>
	static GameObject Effect(string name, float seconds = 0.4f)
	{
		GameObject g = Obj(name);
		PackedSprite ps = Sprite(g);
		// At 20 frames a second the frame count matches the duration: the default 0.4 s gives 8
		// frames. The cast truncates, so 0.43 s also gives 8.
		ps.textureAnimations = new[] { new TextureAnim { name = "play", frameCount = (int)(seconds * 20), framerate = 20, onAnimEnd = TextureAnim.ANIM_END_ACTION.Destroy } };
		ps.playAnimOnStart = true;
		return Prefab(g);
	}
	/// <summary>Lies in the x-z plane, so its local up is the world's +z, as the moving scripts expect.</summary>
	static GameObject Flat(GameObject g) { g.transform.localEulerAngles = new Vector3(90, 0, 0); return g; }
	/// <summary>Turned about the world's up, so its local x runs opposite to the world's, as the scripts that turn at their x limits expect.</summary>
	static GameObject Turned(GameObject g) { g.transform.localEulerAngles = new Vector3(0, 180, 0); return g; }

	/// <summary>
	/// Both are filled before Gameplay runs, which hands pop to the game-over and completed screens
	/// and gcSelect to the completed screen. A second Build overwrites them.
	/// </summary>
	static GameObject pop, gcSelect;

	/// <summary>Builds the scene for a screen of the given size; the engine's Begin starts it.</summary>
	public static void Build(int width, int height)
	{
		// The size must be set before anything reads it; the swipe picker in Menus sizes itself
		// from Screen.width and Screen.height.
		Screen.width = width;
		Screen.height = height;
		// Height 20 over the plane, tagged so Camera.main finds it. Size 16 shows z from -26 to 6;
		// at 480x800 the aspect is 0.6, so x runs from -9.6 to 9.6.
		Obj("Main Camera", null, 0, -10, 20, "MainCamera").AddComponent<Camera>().orthographicSize = 16;

		// The shared pop: 6 frames, no loop cycles, destroyed when done. The Prefab result is not
		// kept; the object itself is what gets handed out.
		pop = Obj("Pop");
		Sprite(pop).textureAnimations = new[] { Anim("Pop", 6, 0, TextureAnim.ANIM_END_ACTION.Destroy) };
		Prefab(pop);

		GameObject engine = Obj("_GameEngine");
		GameEngine ge = engine.AddComponent<GameEngine>();
		MenuController mc = engine.AddComponent<MenuController>();
		AudioControl ac = engine.AddComponent<AudioControl>();
		// PlayOneShotSound plays through the AudioSource of its own object, so this one must sit
		// on _GameEngine beside it.
		engine.AddComponent<AudioSource>();
		engine.AddComponent<PlayOneShotSound>().clips = new[] { Clip("click") };
		// Each call makes a child of _GameEngine carrying one AudioSource, one per sound channel.
		Func<string, AudioSource> source = n => Obj(n, engine).AddComponent<AudioSource>();
		ac.bgSource = source("bgSource");
		ac.torpede = source("torpede");
		ac.bullet = source("bullet");
		ac.rolly = source("rolly");
		ac.ball = source("ball");
		ac.bgm = new[] { Clip("bg_main"), Clip("bg_game"), Clip("bg_boss") };
		ac.bgSource.clip = Clip("bg_intro");
		ac.click = Clip("click");
		// Nineteen clips, effect0 to effect18.
		ac.effects = Enumerable.Range(0, 19).Select(i => Clip("effect" + i)).ToArray();

		// Menus must come first, since it sets gcSelect, which Gameplay reads.
		Menus(mc);
		Gameplay(ge);
	}

	static void Menus(MenuController mc)
	{
		GameObject news = Obj("News");
		news.AddComponent<NewsControl>()._pop = pop;
		Label("NewsText", news, 0, -5, "news");
		mc.news = Prefab(news);

		// The selector and its blur share the gamecenter tag. The selector object itself, not the
		// Prefab result, is what the main menu and completed screen receive.
		gcSelect = Obj("GCSelect", null, 0, 0, 0, "gamecenter");
		gcSelect.AddComponent<GCSelect>()._blur = Prefab(Obj("Blur", null, 0, 0, 0, "gamecenter"));
		Label("GCText", gcSelect, 0, -8, "leaderboard / achievements / cancel");
		Prefab(gcSelect);

		GameObject more = Obj("MoreGames");
		more.AddComponent<MoreGames>();
		string[] links = { "Back", "Click", "EggFarm", "HopRace", "TapCoon", "HungrySeal" };
		// Back sits alone at (-6, -23); the others stack at x 0, z = -2 - 4i, that is -6, -10,
		// -14, -18, -22, all at height 3.
		for (int i = 0; i < links.Length; i++) Button(links[i], more, i == 0 ? -6 : 0, i == 0 ? -23 : -2 - 4 * i, 3);

		GameObject store = Obj("StoreKit");
		store.AddComponent<GUITexture>();
		store.AddComponent<MustBuy>();

		GameObject menu = Obj("MainMenu");
		MainMenuHandler mm = menu.AddComponent<MainMenuHandler>();
		mm._title = Visual("Title", menu, 0, 2);
		string[] names = { "Continue", "Play", "Help", "More" };
		mm.popMenu = new GameObject[4];
		// Menu entries at z -4, -8, -12 and -16, each with one button child at its own origin.
		for (int i = 0; i < 4; i++)
		{
			mm.popMenu[i] = Visual("M_" + names[i], menu, 0, -4 - 4 * i);
			Button("B_" + names[i], mm.popMenu[i], 0, 0);
		}
		// GetChild(0) works because the button is the only child each entry gets, so these fields
		// point at the clickable colliders.
		mm.continueCollider = mm.popMenu[0].transform.GetChild(0).gameObject;
		mm.playCollider = mm.popMenu[1].transform.GetChild(0).gameObject;
		mm.helpCollider = mm.popMenu[2].transform.GetChild(0).gameObject;
		mm.moreCollier = mm.popMenu[3].transform.GetChild(0).gameObject;
		mm._center = Button("GameCenter", menu, 6, -22);
		mm._centerSelect = gcSelect;
		mm.pop = pop;
		mm.moreGames = Prefab(more);
		mm.storeKit = Prefab(store);
		GameObject polly = Obj("Polly", menu, 0, -20);
		RopeMenuControl rm = polly.AddComponent<RopeMenuControl>();
		rm.obj = new GameObject[20];
		rm.obj[0] = polly;
		Visual("Face", polly);
		// Pieces 1 to 19 hang under the menu, not under Polly, at z from -20.5 to -29.5 in half
		// steps. Polly itself is piece 0, and its first child, Face, becomes rm.face.
		for (int i = 1; i < 20; i++) { rm.obj[i] = Obj("Polly_" + (i + 1), menu, 0, -20 - 0.5f * i); Visual("Body", rm.obj[i]); }
		rm.face = polly.transform.GetChild(0).gameObject;
		mm.pollyFake = polly;
		// The component goes on after Prefab; the stored object is the one that receives it.
		rm.bubble = Prefab(Obj("MenuBubble"));
		rm.bubble.AddComponent<BubbleControl>();
		GameObject horse = Obj("MenuSeahorse", menu, -8, -10);
		Sprite(horse, "SwimLeft", "SwimRight");
		horse.AddComponent<SeahorseControl>().packNum = 0;
		mc._main = Prefab(menu);

		GameObject help = Obj("Help");
		HelpControl hc = help.AddComponent<HelpControl>();
		// All three texts share one spot.
		hc.help1 = Label("Information", help, 0, -5, "information").gameObject;
		hc.help2 = Label("Control", help, 0, -5, "control").gameObject;
		hc.help3 = Label("Credit", help, 0, -5, "credit").gameObject;
		mc.record = Prefab(help);

		GameObject mode = Obj("GameMode");
		mode.AddComponent<GameModeSelect>();
		Button("ClassicMode", mode, 0, -4);
		Button("FreeMode", mode, 0, -10);
		Button("BackBtn", mode, -7, -23);
		mc.gameMode = Prefab(mode);

		// The grid and every tile and lock carry the selectLevel tag; the tiles are separate
		// templates with no parent.
		GameObject grid = Obj("SelectInsideLevel", null, 0, 0, 0, "selectLevel");
		SelectLevelControl sl = grid.AddComponent<SelectLevelControl>();
		GameObject back = Visual("LevelBack", grid);
		back.AddComponent<OpenLevelTexture>()._tex = Texes("pack", 5);
		sl._open = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			GameObject tile = Obj("Open" + (i + 1), null, 0, 0, 0, "selectLevel");
			tile.AddComponent<Renderer>();
			tile.AddComponent<TextMesh>();
			ShowLevelInfo info = tile.AddComponent<ShowLevelInfo>();
			// Tiles count from 0, so Open1 has intVal 0 and Open9 has 8.
			info.intVal = i;
			info.star = new[] { Visual("Star1", tile), Visual("Star2", tile), Visual("Star3", tile) };
			sl._open[i] = Prefab(tile);
		}
		sl._lock = Prefab(Visual("Lock", null));
		// The tag is set on the stored lock after Prefab.
		sl._lock.tag = "selectLevel";

		GameObject picker = Obj("SelectLevel");
		SwipeControl sw = picker.AddComponent<SwipeControl>();
		sw.selectLevel = Prefab(grid);
		// At 480 wide this is 288 pixels. The rect covers the full width and y from 0 to 85% of
		// the height, 680 at 800 high.
		sw.partWidth = Screen.width * 0.6f;
		sw.mouseRect = new Rect(0, 0, Screen.width, Screen.height * 0.85f);
		// Pack labels sit 20 units apart in x, from 0 to 80.
		for (int i = 1; i <= 5; i++) Label("Pack" + i, picker, (i - 1) * 20, -8, "pack " + i);
		mc.selectLevel = Prefab(picker);
		// Both fields hold the same grid template.
		mc.selectInsideLevel = sw.selectLevel;
	}

	/// <summary>
	/// Garbage always lies flat at height 0.5, tagged garbage on layer 11 like the blocks, with a
	/// 1.5 by 1.5 box and a body of the given mass. Only the Drum also gets a trigger child that
	/// runs DrumBubbleControl.
	/// </summary>
	static GameObject Garbage(string name, GarbageControl.Trashes kind, float mass, GameObject spark)
	{
		GameObject g = Box(Flat(Obj(name, null, 0, 0, 0.5f, "garbage", 11)), 1.5f, 1.5f);
		if (name == "Drum") Box(Obj("DrumBubble", g), 1.5f, 1.5f, true).AddComponent<DrumBubbleControl>();
		g.AddComponent<Renderer>();
		g.AddComponent<Rigidbody>().mass = mass;
		GarbageControl gc = g.AddComponent<GarbageControl>();
		gc._trashes = kind;
		// The effect point is a child at the object's origin.
		gc.effectPosition = Obj("EffectPosition", g).transform;
		gc._effect = Prefab(Obj(name + "Trail", null, 0, 0, 0, "garbage"));
		gc._effect1 = Prefab(Obj(name + "Trail1", null, 0, 0, 0, "garbage"));
		gc._spark = spark;
		return g;
	}

	static void Gameplay(GameEngine ge)
	{
		// One spark template shared by the engine, every garbage kind and the bicycle part.
		GameObject spark = Effect("Spark");
		ge.spark = spark;

		GameObject rope = Obj("Rope");
		// 26 spheres of radius 0.3 on layer 8, tagged string, half a unit apart from z -14 down to
		// -26.5, so neighbours overlap by 0.1.
		const int links = 26;
		GameObject[] conn = new GameObject[links];
		for (int i = 0; i < links; i++)
		{
			conn[i] = Sphere(Obj("Conn_" + (i + 1), rope, 0, -14 - 0.5f * i, 0, "string", 8), 0.3f);
			Visual("Body", conn[i]).transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		}
		conn[0].AddComponent<AudioSource>();
		RopeControl rc = conn[0].AddComponent<RopeControl>();
		rc.obj = conn;
		// The first link's only child is its Body, which serves as the face.
		rc.face = conn[0].transform.GetChild(0).gameObject;
		rc.mouthBig = Tex("mouthBig"); rc.mouthSmall = Tex("mouthSmall"); rc.mouthShut = Tex("mouthShut"); rc.closeEyes = Tex("closeEyes");
		rc._physics = new PhysicMaterial();
		rc._cut = Clip("cut");
		rc.body = Prefab(Obj("RopeBody"));
		rc.backBubble = Prefab(Flat(Obj("BackBubble")));
		rc.backBubble.AddComponent<BackBubbleControl>();
		GameObject bullet = Box(Obj("Bullet"), 0.3f, 0.5f, true);
		bullet.AddComponent<BulletControl>();
		rc.bullet = Prefab(bullet);
		// The torpedo lies flat and is a trigger; the bullet above is neither flattened nor given
		// effects.
		GameObject torpedo = Box(Flat(Obj("BulletTorpedo")), 0.5f, 1, true);
		TorpedoControl tc = torpedo.AddComponent<TorpedoControl>();
		tc._water = Effect("Water"); tc._ice = Effect("Ice"); tc._wood = Effect("Wood");
		tc._block = Effect("BlockBreak"); tc._iron = Effect("Iron"); tc._unbreak = Effect("Unbreak");
		rc.torpedo = Prefab(torpedo);
		ge.rope = Prefab(rope);

		GameObject ball = Sphere(Obj("Ball", null, 0, -12, 0, "ball", 9), 0.025f);
		// The radius is scaled with the object, so 0.025 times 20 gives a ball of radius 0.5.
		ball.transform.localScale = new Vector3(20, 20, 20);
		ball.AddComponent<Rigidbody>();
		Ball b = ball.AddComponent<Ball>();
		b.fire = Prefab(Obj("Fire", null, 0, 0, 0, "bgobj"));
		b.fireSmall = Prefab(Obj("FireSmall", null, 0, 0, 0, "bgobj"));
		b.bubble = Prefab(Obj("BallBubble"));
		b.bubble.AddComponent<BubbleControl>();
		ge.ballPrefab = Prefab(ball);

		GameObject tap = Obj("TapToPlay", null, 0, 0, 0, "bgobj");
		GameObject tapButton = Obj("TapToPlayButton", tap, 0, -18);
		// TapToPlay sits on the button child, while its label, hand and pointer are siblings under
		// TapToPlay.
		TapToPlay ttp = tapButton.AddComponent<TapToPlay>();
		ttp.gt = Label("LevelText", tap, 0, -6);
		ttp.hand = Visual("Hand", tap, -6, -20);
		ttp.point = Obj("Point", tap, -5, -20);
		Sprite(ttp.point, "point");
		GameObject arrow = Obj("Arrow", tap);
		arrow.AddComponent<GUITexture>();
		arrow.AddComponent<ArrowStartControl>();
		ge.tapToPlay = Prefab(tap);

		GameObject pause = Obj("Pause");
		pause.AddComponent<GUITexture>();
		pause.AddComponent<PauseForiPad>();
		pause.AddComponent<PauseController>();
		GameObject ui = Obj("GameUI");
		GameUIController guc = ui.AddComponent<GameUIController>();
		guc.score = Label("Score", ui, -6, 4, "0");
		guc.level = Label("Level", ui, 0, 4, "1");
		guc._time = Label("Time", ui, 3, 4, "00:00");
		guc._pause = Obj("PauseButton", ui).AddComponent<GUITexture>();
		guc.pause = Prefab(pause);
		// Four life icons, Life1 to Life4, at x 5 to 8 on the score row.
		guc._life = Enumerable.Range(1, 4).Select(i => Visual("Life" + i, ui, 4 + i, 4)).ToArray();
		ge.gameUI = Prefab(ui);

		GameObject over = Obj("GameOver");
		MenuHandler mh = over.AddComponent<MenuHandler>();
		mh.gubun = "gameover";
		mh.pop = pop;
		mh.popPosMain = Obj("PopMain", over, -4, -16).transform;
		mh.popPosRetry = Obj("PopRetry", over, 4, -16).transform;
		// Two regions side by side in the same 0.2 to 0.35 band: backMain on the left half,
		// tryagain on the right. The pop points at x -4 and 4 match them.
		mh.touchData = new[] {
			new MenuHandler.TouchData { act = "backMain", _x1 = 0.05f, _x2 = 0.45f, _y1 = 0.2f, _y2 = 0.35f },
			new MenuHandler.TouchData { act = "tryagain", _x1 = 0.55f, _x2 = 0.95f, _y1 = 0.2f, _y2 = 0.35f } };
		GameOverControl goc = over.AddComponent<GameOverControl>();
		goc.level = GuiLabel("OverLevel", over).gameObject;
		goc.score = GuiLabel("OverScore", over).gameObject;
		ge.gameOver = Prefab(over);

		GameObject done = Obj("LevelCompleted");
		CompleteControl cc = done.AddComponent<CompleteControl>();
		cc.gui = Label("CompleteScore", done, 0, -4).gameObject;
		cc._center = Visual("CompleteGameCenter", done, 6, -18);
		cc._centerSelect = gcSelect;
		cc.pop = pop;
		cc.popPos = Obj("PopNext", done, 4, -16).transform;
		// nextlevel takes the same right-hand band as tryagain; the gamecenter region lies below
		// it, at x 0.75 to 0.95.
		cc.touchData = new[] {
			new CompleteControl.TouchData { act = "nextlevel", _x1 = 0.55f, _x2 = 0.95f, _y1 = 0.2f, _y2 = 0.35f },
			new CompleteControl.TouchData { act = "gamecenter", _x1 = 0.75f, _x2 = 0.95f, _y1 = 0.05f, _y2 = 0.15f } };
		GameObject stars = Obj("Stars", done);
		StarControl sc = stars.AddComponent<StarControl>();
		sc.star = Prefab(Visual("BigStar", null));
		sc.leftLife = Label("LeftLife", done, 0, -8).gameObject;
		sc._continue = Visual("NextLevel", done, 4, -16);
		sc._goToMain = Visual("GoToMain", done, -4, -16);
		GoToMain gm = sc._goToMain.AddComponent<GoToMain>();
		gm.gubun = 1;
		gm.pop = pop;
		sc.congraturation = Prefab(Label("Congraturation", null, 0, -2, "new record").gameObject);
		sc.congraturation.AddComponent<ChangeTextColor>();
		ge.levelCompleted = Prefab(done);

		GameObject basic = Obj("BasicLevel");
		// Only the side walls go into the walls array. At x ±10 they lie just outside the ±9.6
		// view at 480x800, and each is 40 deep, spanning z -30 to 10.
		basic.AddComponent<BasicLevelControl>().walls = new[] {
			Box(Obj("WallLeft", basic, -10, -10), 1, 40), Box(Obj("WallRight", basic, 10, -10), 1, 40) };
		// Top, bottom and BallLimitUp are plain colliders with no script.
		Box(Obj("WallTop", basic, 0, 4.5f), 22, 1);
		Box(Obj("WallBottom", basic, 0, -27), 22, 1);
		Box(Obj("BallLimitUp", basic, 0, 5.5f), 22, 1);
		ge.basicLevel = Prefab(basic);

		// At z -27, the same line as WallBottom.
		GameObject protect = Flat(Obj("ProtectLine", null, 0, -27));
		protect.AddComponent<ProtectLine>();
		ge.ballProtect = Prefab(protect);

		GameObject rnd = Flat(Obj("RandomItem", null, 0, -20));
		rnd.AddComponent<Renderer>();
		rnd.AddComponent<TextMesh>();
		rnd.AddComponent<RandomItemControl>();
		ge.randomItem = Prefab(rnd);

		GameObject help = Obj("ShowHelp");
		help.AddComponent<ShowHelpControl>()._check = Prefab(Visual("Check", null));
		Label("HelpText", help, 0, -5, "help");
		ge.showHelp = Prefab(help);

		// Eleven item templates in this order, each a flat 1 by 1 trigger at height 0.5 tagged
		// item.
		ge.items = new[] { "BigBall", "Torpedo", "Gun", "Heart", "Longer", "ManyBall", "ProtectLine", "Question", "Shorter", "Slower", "Faster" }
			.Select(n => { GameObject i = Box(Flat(Obj(n, null, 0, 0, 0.5f, "item")), 1, 1, true); i.AddComponent<ItemControl>(); return Prefab(i); }).ToArray();

		GameObject small = Garbage("SmallTrash", GarbageControl.Trashes.Small, 1, spark);
		// The same array is handed to the trash can and the bag, so they throw out this small
		// trash.
		ge.garbageSmall = new[] { Prefab(small) };
		GameObject tire = Garbage("Tire", GarbageControl.Trashes.Tire, 40, spark);
		GameObject weights = Garbage("Weights", GarbageControl.Trashes.Weights, 200, spark);
		GameObject tv = Garbage("TV", GarbageControl.Trashes.TV, 10, spark);
		GameObject fridge = Garbage("Refrigerator", GarbageControl.Trashes.Refrigerator, 120, spark);
		Sprite(fridge, "open");
		fridge.AddComponent<RefControl>().refrigerator = Texes("refrigerator", 2);
		GameObject drum = Garbage("Drum", GarbageControl.Trashes.Drum, 80, spark);
		GameObject bike = Garbage("Bicycle", GarbageControl.Trashes.Bicycle, 10, spark);
		BicycleControl bc = bike.AddComponent<BicycleControl>();
		bc._tex = Tex("bicycleBroken");
		bc._position = Obj("PartPosition", bike).transform;
		// The part is not flattened and gets no GarbageControl; its own transform serves as the
		// effect point.
		GameObject part = Box(Obj("BicyclePart", null, 0, 0, 0.5f, "garbage", 11), 1, 1);
		part.AddComponent<Rigidbody>();
		PartControl pc = part.AddComponent<PartControl>();
		pc.effectPosition = part.transform;
		pc._effect = Prefab(Obj("PartTrail", null, 0, 0, 0, "garbage"));
		pc._spark = spark;
		bc._part = Prefab(part);
		GameObject can = Garbage("TrashCan", GarbageControl.Trashes.TrashCan, 10, spark);
		TrashcanControl can1 = can.AddComponent<TrashcanControl>();
		can1.throwposition = Obj("ThrowPosition", can, 0, -1).transform;
		can1.trashes = ge.garbageSmall;
		// The bag shares the TrashCan kind and differs from the can only by isBag.
		GameObject bag = Garbage("TrashBag", GarbageControl.Trashes.TrashCan, 10, spark);
		TrashcanControl bag1 = bag.AddComponent<TrashcanControl>();
		bag1.isBag = true;
		bag1.throwposition = Obj("ThrowPosition", bag, 0, -1).transform;
		bag1.trashes = ge.garbageSmall;
		// Eight garbage kinds in this order, each passed through Prefab.
		ge.garbages = new[] { tire, weights, tv, fridge, drum, bike, can, bag }.Select(Prefab).ToArray();

		// The background is not a template: the engine gets the live object itself. Its five packs
		// sit at y -5, below the play plane.
		BackControl bg = Obj("backGround").AddComponent<BackControl>();
		bg.bgPack = new GameObject[5];
		for (int p = 1; p <= 5; p++)
		{
			GameObject pack = Obj("BGPack" + p, null, 0, -10, -5);
			GameObject deco = Obj("BGDeco" + p, pack, 6, -15);
			Sprite(deco, "idle");
			deco.AddComponent<BGObjControl>();
			GameObject point = Obj("PointEffect" + p, pack, -6, -5);
			Sprite(point, "idle");
			point.AddComponent<PointEffectControl>();
			bg.bgPack[p - 1] = Prefab(pack);
		}
		ge.backGround = bg.gameObject;

		Levels(ge);
	}

	/// <summary>The 45 levels, generated from a short table: position in the pack picks the
	/// obstacle, the level number picks the block kinds and what the spawner blocks drop (two items
	/// and two garbage kinds a level, in turn, so levels 1 to 6 hold every kind).</summary>
	static void Levels(GameEngine ge)
	{
		// One smoke template shared by every block of every level.
		GameObject smoke = Effect("Smoke");
		string[] items = Enum.GetNames(typeof(ItemCreate.Item));
		string[] garbage = Enum.GetNames(typeof(GarbageCreate.GarbageItem));
		ge.level = new GameObject[45];
		ge.block = new GameObject[45];
		for (int n = 1; n <= 45; n++)
		{
			// Nine levels to a pack. Level 10 gives pack 2, slot 0; level 45 gives pack 5, slot 8.
			int pack = (n - 1) / 9 + 1, slot = (n - 1) % 9;
			GameObject level = Obj("Level" + n, null, 0, 0, 0, "Level");
			level.AddComponent<LevelControl>();
			// Blocks go under the current level, tagged BKind plus their kind, on layer 11. The
			// kind is also the hit count, and kind k gets k - 1 textures: kind 1 none, kind 5 gets
			// block5_0 to block5_3.
			Func<string, int, float, float, GameObject> block = (name, kind, x, z) =>
			{
				GameObject g = Box(Obj(name, level, x, z, 0, "BKind" + kind, 11), 2, 1);
				g.AddComponent<Renderer>();
				BlockControl bc = g.AddComponent<BlockControl>();
				bc.deadCount = kind;
				bc.tex = Texes("block" + kind + "_", Math.Max(0, kind - 1));
				bc.smokeBlock = smoke;
				return g;
			};
			// Three to five blocks, one every 4 units from x -6. Level 1 gets 4 blocks of kinds 1
			// to 4; level 2 gets 5 of kinds 2, 3, 4, 5, 1.
			int count = 3 + n % 3;
			for (int j = 0; j < count; j++) block("Block" + (j + 1), 1 + (n - 1 + j) % 5, -6 + 4 * j, 0);
			for (int k = 0; k < 2; k++)
			{
				// Level 1 takes items and garbage 0 and 1, level 2 takes 2 and 3, wrapping at the
				// end of each name list.
				int item = (2 * (n - 1) + k) % items.Length, trash = (2 * (n - 1) + k) % garbage.Length;
				// Spawner blocks are all kind 1, at z -3: items at x -6 and -2, garbage at x 2 and
				// 6.
				block("ItemBlock_" + items[item], 1, -6 + 4 * k, -3).AddComponent<ItemCreate>()._item = (ItemCreate.Item)item;
				block("GarbageBlock_" + garbage[trash], 1, 2 + 4 * k, -3).AddComponent<GarbageCreate>()._garbage = (GarbageCreate.GarbageItem)trash;
			}
			ge.level[n - 1] = Prefab(level);

			GameObject fixedPart = Obj("Blocks" + n);
			// The rock is tagged BKind0 but has no BlockControl.
			Box(Obj("Rock", fixedPart, 0, -6, 0, "BKind0", 11), 2, 1).AddComponent<Renderer>();
			Obstacle(fixedPart, pack, slot);
			ge.block[n - 1] = Prefab(fixedPart);
		}
	}

	/// <summary>
	/// Slot 0 has no case, so the first level of each pack holds only the rock.
	/// </summary>
	static void Obstacle(GameObject parent, int pack, int slot)
	{
		switch (slot)
		{
			case 1:
			case 8:
				GameObject clam = Box(Obj("Clam", parent, slot == 1 ? -7 : 0, -10), 11, 11, true);
				clam.transform.localScale = new Vector3(0.2f, 0.2f, 1);
				Sprite(clam, "open", "blink", "close");
				clam.AddComponent<ClamControl>()._clam = slot == 1 ? ClamControl.Clam.Left : ClamControl.Clam.Center;
				GameObject zzz = Obj("ZZZ", clam);
				zzz.AddComponent<ZZZControl>().zzz = new[] { Visual("Z1", zzz), Visual("Z2", zzz), Visual("Z3", zzz) };
				// This adds a seahorse only to levels 27 and 36, at x 9.5 in pack 3 and -1 in pack
				// 4.
				if (slot == 8 && (pack == 3 || pack == 4))
				{
					GameObject horse = Flat(Obj("Seahorse", parent, pack == 3 ? 9.5f : -1, -28, -1.5f));
					Sprite(horse, "SwimLeft", "SwimRight");
					horse.AddComponent<SeahorseControl>().packNum = pack;
				}
				break;
			case 2:
				// One ray in packs 1 and 2, two from pack 3 on: row 5 Normal, then row 9 Abnormal,
				// each with a trigger sting child 10 units to its left.
				for (int k = 0; k < (pack >= 3 ? 2 : 1); k++)
				{
					GameObject ray = Box(Obj("StingRay", parent), 23, 8, true);
					Sprite(ray, "SwimRight", "SwimLeft");
					StingRayControl src = ray.AddComponent<StingRayControl>();
					src._row = 5 + 4 * k;
					src._sting = k == 0 ? StingRayControl.StingRay.Normal : StingRayControl.StingRay.Abnormal;
					Box(Obj("Sting", ray, -10, 0), 5, 3, true).AddComponent<StingDummy>();
				}
				break;
			case 3:
			case 4:
				// Slot 3 gets a turned sword that does not rotate; slot 4 an unturned rotating one
				// plus a windmill with a Target child.
				GameObject sword = Box(Obj("Sword", parent, 0, -9), 4, 1, true);
				if (slot == 3) Turned(sword);
				sword.AddComponent<SwordControl>().isRotation = slot == 4;
				if (slot == 4)
				{
					GameObject mill = Box(Obj("Windmill", parent, 5, -14), 4, 4);
					mill.AddComponent<WindmilControl>();
					GameObject target = Obj("Target", mill);
					target.AddComponent<TargetControl>();
				}
				break;
			case 5:
				// The moving rock shares the fixed rock's BKind0 tag and layer.
				Box(Turned(Obj("MovingRock", parent, 0, -8, 0, "BKind0", 11)), 2, 1).AddComponent<BlockMoveControl>();
				Box(Obj("LookBigger", parent, -6, -18), 4, 4, true).AddComponent<LookBiggerControl>();
				break;
			case 6:
				GameObject school = Obj("Dolphins", parent, 0, -12);
				DolphinControl dc = school.AddComponent<DolphinControl>();
				dc.dolphines = new GameObject[2];
				for (int k = 0; k < 2; k++) { dc.dolphines[k] = Obj("Dolphin" + (k + 1), school, 3 * k, 0); Sprite(dc.dolphines[k], "SwimLeft", "SwimRight"); }
				GameObject dream = Obj("Dream", school);
				DreamControl dr = dream.AddComponent<DreamControl>();
				dr.dots = new[] { Visual("Dot1", dream), Visual("Dot2", dream), Visual("Dot3", dream) };
				dr._tex = Texes("dream", 5);
				break;
			case 7:
				GameObject fish = Obj("Fishes", parent, -8, -13);
				Sprite(fish, "SwimLeft", "SwimRight");
				fish.AddComponent<FishesControl>();
				GameObject sign = Obj("PauseStop", parent, 8, -2);
				Sprite(sign, "idle");
				sign.AddComponent<PauseStopControl>();
				break;
		}
	}
}
