/*
 * Builds a playable Game scene in code by creating GameObjects, adding components and filling the
 * public reference fields that the game's scripts read. Call BuildPersistent first. It returns the
 * instance that BuildGame then fills with the scene's own objects. BuildGame sets the prefabs
 * holder before anything else, because Prefab, Bubble, Particles and PointsLabel parent their
 * objects under it, and BuildUI relies on them too. The small static helpers only create and
 * parent objects. The instance helpers build the inactive prefab objects that the spawner and UI
 * refer to.
 */
using UnityEngine;

/// <summary>
/// The Game scene, made in code as Unity would load it from the scene file: its objects, their
/// components and the inspector references the game's scripts read. Prefabs sit under an inactive
/// holder, as assets that are not in play. The example and the tests share it.
/// </summary>
public class GameScene
{
	/// <summary>
	/// BuildPersistent fills vars through sound, and BuildGame fills spawner through timeDisplay,
	/// so each group stays null until its method has run.
	/// </summary>
	public ManagerVars vars;
	public PluginScript plugin;
	public SaveManager save;
	public SoundManager sound;
	public HighScoreManager highScores;
	public SpawnerBubbles spawner;
	public PackManager packManager;
	public GameManager gameManager;
	public ManagerUI ui;
	public TimeResolutionDisplay timeDisplay;

	/// <summary>
	/// Parent of every object made by Prefab. It is assigned only in BuildGame, so the prefab
	/// helpers must not run before it.
	/// </summary>
	private Transform prefabs;

	/// <summary>
	/// The objects that live across scenes, as the first scene of the app makes them.
	/// </summary>
	public static GameScene BuildPersistent()
	{
		GameScene s = new GameScene();
		s.vars = GameScene.Kept<ManagerVars>("ManagerVars");
		s.plugin = GameScene.Kept<PluginScript>("PluginScript");
		s.save = GameScene.Kept<SaveManager>("SaveManager");
		s.highScores = GameScene.Kept<HighScoreManager>("HighScoreManager");
		s.sound = GameScene.Kept<SoundManager>("SoundManager");
		// The array order follows the enums, because SoundManager indexes sounds by (int)SoundType
		// and musics by (int)MusicType: SoundType.Star2 is 1 and picks "star2", and
		// MusicType.InGame is 1 and picks "ingame".
		s.sound.sounds = new AudioClip[] { GameScene.Clip("star1"), GameScene.Clip("star2"), GameScene.Clip("star3") };
		s.sound.musics = new AudioClip[] { GameScene.Clip("menu"), GameScene.Clip("ingame") };
		// The first AudioSource added becomes soundSource and the second musicSource. This way
		// playMusic can set the clip and loop on one source, or stop it, without touching the
		// source the star sounds play on.
		s.sound.soundSource = s.sound.gameObject.AddComponent<AudioSource>();
		s.sound.musicSource = s.sound.gameObject.AddComponent<AudioSource>();
		return s;
	}

	/// <summary>
	/// The Game scene itself.
	/// </summary>
	public void BuildGame()
	{
		this.prefabs = new GameObject("Prefabs").transform;
		// Children of an inactive object are inactive in the hierarchy, so the prefab components
		// here do not wake or update as scene objects.
		this.prefabs.gameObject.active = false;

		Camera main = GameScene.MakeCamera("Main Camera");
		Camera game = GameScene.MakeCamera("Game Camera");

		// Each bubble prefab carries a BubbleScript, a Renderer and a child particle system for
		// falling stars, all built by Bubble.
		this.spawner = new GameObject("SpawnerBubbles").AddComponent<SpawnerBubbles>();
		this.spawner.bubble_Red = this.Bubble("bubble_Red");
		this.spawner.bubble_Green = this.Bubble("bubble_Green");
		this.spawner.bubble_Blue = this.Bubble("bubble_Blue");
		this.spawner.bubble_Yellow = this.Bubble("bubble_Yellow");
		this.spawner.bubble_Cyan = this.Bubble("bubble_Cyan");
		this.spawner.bubble_Purple = this.Bubble("bubble_Purple");
		this.spawner.bubble_Brown = this.Bubble("bubble_Brown");
		this.spawner.bubble_BrownLight = this.Bubble("bubble_BrownLight");
		this.spawner.bubble_Red0 = this.Bubble("bubble_Red0");
		this.spawner.bubble_Green0 = this.Bubble("bubble_Green0");
		this.spawner.bubble_Blue0 = this.Bubble("bubble_Blue0");
		this.spawner.bubble_Yellow0 = this.Bubble("bubble_Yellow0");
		this.spawner.bubble_Cyan0 = this.Bubble("bubble_Cyan0");
		this.spawner.bubble_Purple0 = this.Bubble("bubble_Purple0");
		this.spawner.bubble_Brown0 = this.Bubble("bubble_Brown0");
		this.spawner.bubble_BrownLight0 = this.Bubble("bubble_BrownLight0");
		this.spawner.bubbleRow = this.Bubble("bubbleRow");
		this.spawner.bubbleMultiColor = this.Bubble("bubbleMultiColor");
		this.spawner.bubbleTimer = this.Bubble("bubbleTimer");
		this.spawner.bubbleBomb = this.Bubble("bubbleBomb");
		this.spawner.bubbleShadow = this.Bubble("bubbleShadow");
		this.spawner.bubbleColony = this.Bubble("bubbleColony");
		// BumpScale on this prefab starts from zero scale when init is called and reaches the
		// given scale after 0.3 s.
		this.spawner.propagationEBlackBall = this.Prefab("propagationEBlackBall", typeof(BumpScale), typeof(EffectPropagationBackBallFadeOut));
		this.spawner.particleBubble_Red = this.Particles("particleBubble_Red");
		this.spawner.particleBubble_Green = this.Particles("particleBubble_Green");
		this.spawner.particleBubble_Blue = this.Particles("particleBubble_Blue");
		this.spawner.particleBubble_Yellow = this.Particles("particleBubble_Yellow");
		this.spawner.particleBubble_Cyan = this.Particles("particleBubble_Cyan");
		this.spawner.particleBubble_Purple = this.Particles("particleBubble_Purple");
		this.spawner.particleBubble_Brown = this.Particles("particleBubble_Brown");
		this.spawner.particleBubble_BrownLight = this.Particles("particleBubble_BrownLight");
		this.spawner.particleBubble_MultiColor = this.Particles("particleBubble_MultiColor");
		this.spawner.explosionCast = this.Prefab("explosionCast", typeof(ParticleSystem), typeof(ParticleCastChangeColors), typeof(ExplosionCastReturnToSpawner));
		this.spawner.rowEffect = this.Particles("rowEffect");
		this.spawner.multiColorEffect = this.Particles("multiColorEffect");
		this.spawner.bombEffect = this.Particles("bombEffect");

		// No fields are set here, because GameManager.Start reaches it through
		// PackManager.instance to load the world and level held in ManagerVars.
		this.packManager = new GameObject("PackManager").AddComponent<PackManager>();

		// AddComponent runs Awake at once, which only records GameManager.instance. Start runs
		// later, before the first Update, so the fields assigned on the next lines are in place
		// when Start calls spawnerBubbles.initialize and loads the level.
		this.gameManager = new GameObject("GameManager").AddComponent<GameManager>();
		this.gameManager.cameraMain = main;
		this.gameManager.cameraGame = game;
		this.gameManager.spawnerBubbles = this.spawner;
		// These three objects get no components; GameManager only needs them as references.
		this.gameManager.trail = new GameObject("trail");
		this.gameManager.trail2 = new GameObject("trail2");
		this.gameManager.presse = new GameObject("presse");

		// This runs after the prefabs holder exists, because BuildUI makes the point labels,
		// count-down and life sprite through Prefab.
		this.BuildUI();

		this.timeDisplay = new GameObject("TimeResolutionDisplay").AddComponent<TimeResolutionDisplay>();
		this.timeDisplay.textStyle = new GUIStyle();
	}

	private void BuildUI()
	{
		// The root carries ManagerUI, and every button below targets the root, so ManagerUI's
		// methods receive the click messages.
		GameObject root = new GameObject("UI Root", typeof(ManagerUI), typeof(AudioSource));
		ManagerUI ui = root.GetComponent<ManagerUI>();
		this.ui = ui;
		Camera hudCamera = GameScene.MakeCamera("HUD Camera");
		// The HUD camera hangs under the UI root and gets a UICamera, which ManagerUI reads as
		// cameraHUD.
		hudCamera.transform.parent = root.transform;
		ui.cameraHUD = hudCamera.gameObject.AddComponent<UICamera>();
		ui.hudTransform = GameScene.Child(root, "Points").transform;
		ui.lineDown = GameScene.Child(root, "lineDown");
		ui.UIPalmes = GameScene.Child(root, "Palmes");
		ui.UIBack = GameScene.Child(root, "Back");

		GameObject hud = GameScene.Child(root, "Hud");
		ui.UIHud = hud;
		ui.Hud_lblScore = GameScene.Label(hud, "Hud_lblScore");
		ui.Hud_Score = GameScene.Label(hud, "Hud_Score");
		ui.Hud_lblTime = GameScene.Label(hud, "Hud_lblTime");
		ui.Hud_Time = GameScene.Label(hud, "Hud_Time");
		ui.Hud_Time.gameObject.AddComponent<UIAnchor>();
		ui.timer = GameScene.Child(hud, "timer").AddComponent<UISprite>();
		// Button returns the button's GameObject, so the sliced sprite goes on the same object
		// that sends onBtnClickPause.
		ui.pause = GameScene.Button(hud, "pause", root, "onBtnClickPause").AddComponent<UISlicedSprite>();
		ui.hud_star1 = GameScene.Star(hud, "hud_star1");
		ui.hud_star2 = GameScene.Star(hud, "hud_star2");
		ui.hud_star3 = GameScene.Star(hud, "hud_star3");
		ui.hud_star1BG = GameScene.Child(hud, "hud_star1BG").AddComponent<UITexture>();
		ui.hud_star2BG = GameScene.Child(hud, "hud_star2BG").AddComponent<UITexture>();
		ui.hud_star3BG = GameScene.Child(hud, "hud_star3BG").AddComponent<UITexture>();
		ui.hud_PSstar1 = GameScene.Child(hud, "hud_PSstar1", typeof(ParticleSystem));
		ui.hud_PSstar2 = GameScene.Child(hud, "hud_PSstar2", typeof(ParticleSystem));
		ui.hud_PSstar3 = GameScene.Child(hud, "hud_PSstar3", typeof(ParticleSystem));
		ui.gridLife = GameScene.Child(hud, "gridLife").AddComponent<UIGrid>();
		ui.gridItems = GameScene.Child(hud, "gridItems").AddComponent<UIGrid>();

		GameObject pause = GameScene.Child(root, "Pause");
		ui.UIPause = pause;
		// The pause panel's buttons are kept in no field; they act only through the message they
		// send to the root.
		GameScene.Button(pause, "resume", root, "onBtnClickUnpause");
		GameScene.Button(pause, "restart", root, "onBtnClickRestartPause");
		GameScene.Button(pause, "menu", root, "onBtnClickMenu");

		GameObject goodJob = GameScene.Child(root, "GoodJob");
		ui.UIGoodJob = goodJob;
		ui.GoodJob_title = GameScene.Label(goodJob, "GoodJob_title").gameObject;
		ui.GoodJob_score = GameScene.Label(goodJob, "GoodJob_score").gameObject;
		ui.GoodJob_scoreLabel = GameScene.Label(goodJob, "GoodJob_scoreLabel").gameObject;
		// The function names are matched by name at click time through SendMessage, so a renamed
		// handler on the root breaks the button with no compile error.
		ui.GoodJob_nextBtn = GameScene.Button(goodJob, "GoodJob_nextBtn", root, "onBtnClickNext");
		ui.GoodJob_resumeBtn = GameScene.Button(goodJob, "GoodJob_resumeBtn", root, "onBtnClickUnpause");
		ui.GoodJob_restartBtn = GameScene.Button(goodJob, "GoodJob_restartBtn", root, "onBtnClickRestartGoodJob");
		ui.GoodJob_shareBtn = GameScene.Button(goodJob, "GoodJob_shareBtn", root, "onBtnClickScores");
		ui.GoodJob_menuBtn = GameScene.Button(goodJob, "GoodJob_menuBtn", root, "onBtnClickMenu");
		ui.GoodJob_Arcade_menuBtn = GameScene.Button(goodJob, "GoodJob_Arcade_menuBtn", root, "onBtnClickMenu");
		// The arcade next button sends the same restart message as GoodJob_restartBtn.
		ui.GoodJob_Arcade_nextBtn = GameScene.Button(goodJob, "GoodJob_Arcade_nextBtn", root, "onBtnClickRestartGoodJob");
		ui.star1 = GameScene.Star(goodJob, "star1");
		ui.star2 = GameScene.Star(goodJob, "star2");
		ui.star3 = GameScene.Star(goodJob, "star3");
		ui.star1BG = GameScene.Child(goodJob, "star1BG").AddComponent<UITexture>();
		ui.star2BG = GameScene.Child(goodJob, "star2BG").AddComponent<UITexture>();
		ui.star3BG = GameScene.Child(goodJob, "star3BG").AddComponent<UITexture>();
		ui.PSstar1 = GameScene.Child(goodJob, "PSstar1", typeof(ParticleSystem));
		ui.PSstar2 = GameScene.Child(goodJob, "PSstar2", typeof(ParticleSystem));
		ui.PSstar3 = GameScene.Child(goodJob, "PSstar3", typeof(ParticleSystem));
		// The star sounds are staggered at 0.5 s, 1 s and 1.5 s. The returned star1GO to star3GO
		// are the star texture objects themselves.
		ui.star1GO = GameScene.StarSound(ui.star1, SoundType.Star1, 0.5f);
		ui.star2GO = GameScene.StarSound(ui.star2, SoundType.Star2, 1f);
		ui.star3GO = GameScene.StarSound(ui.star3, SoundType.Star3, 1.5f);

		// The two flags pick the label's role: pointsLabel sets neither, awesomeLabel sets
		// isAwesome, and pointsComboLabel sets isCombo.
		ui.pointsLabel = this.PointsLabel("pointsLabel", false, false);
		ui.awesomeLabel = this.PointsLabel("awesomeLabel", true, false);
		ui.pointsComboLabel = this.PointsLabel("pointsComboLabel", false, true);
		ui.countDown = this.Prefab("countDown", typeof(UILabel), typeof(WarningScript));
		// WarningScript writes its count into label.text from init and Update, so it must point at
		// the UILabel on its own object.
		ui.countDown.GetComponent<WarningScript>().label = ui.countDown.GetComponent<UILabel>();
		ui.spriteLife = this.Prefab("spriteLife", typeof(UISprite)).GetComponent<UISprite>();
	}

	private static T Kept<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		// DontDestroyOnLoad keeps the object through later scene loads. The component is added
		// afterwards, so its Awake runs at once and sets its static instance, and SaveManager
		// reads the "sound" setting there.
		Object.DontDestroyOnLoad(go);
		return go.AddComponent<T>();
	}

	private static AudioClip Clip(string name)
	{
		// The clip holds no sample data; only its name tells the clips apart.
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	private static Camera MakeCamera(string name)
	{
		Camera camera = new GameObject(name).AddComponent<Camera>();
		// All three cameras get the same size and position.
		camera.orthographicSize = 10f;
		camera.transform.position = new Vector3(0f, 0f, -10f);
		return camera;
	}

	private static GameObject Child(GameObject parent, string name, params System.Type[] components)
	{
		// Components passed in are added when the object is created. The object itself is returned
		// so callers can add one more.
		GameObject go = new GameObject(name, components);
		go.transform.parent = parent.transform;
		return go;
	}

	private static UILabel Label(GameObject parent, string name)
	{
		return GameScene.Child(parent, name).AddComponent<UILabel>();
	}

	private static GameObject Button(GameObject parent, string name, GameObject target, string functionName)
	{
		// A click sends functionName to target, passing this button's GameObject as the argument.
		UIButtonMessage message = GameScene.Child(parent, name).AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = functionName;
		return message.gameObject;
	}

	private static UITexture Star(GameObject parent, string name)
	{
		// The star gets alpha and scale tweens next to its texture.
		return GameScene.Child(parent, name, typeof(TweenAlpha), typeof(TweenScale)).AddComponent<UITexture>();
	}

	private static GameObject StarSound(UITexture star, SoundType sound, float delay)
	{
		GoodJobStarSound s = star.gameObject.AddComponent<GoodJobStarSound>();
		s.soundType = sound;
		s.delay = delay;
		return star.gameObject;
	}

	private GameObject Prefab(string name, params System.Type[] components)
	{
		GameObject go = new GameObject(name, components);
		// Prefab works like Child, but every object it makes lands under the inactive prefabs
		// holder.
		go.transform.parent = this.prefabs;
		return go;
	}

	private GameObject Bubble(string name)
	{
		GameObject go = this.Prefab(name, typeof(BubbleScript), typeof(Renderer));
		// The falling-stars effect is a child of the bubble, so it moves and activates with it.
		GameObject stars = new GameObject("effectStarsFall", typeof(ParticleSystem));
		stars.transform.parent = go.transform;
		// GameManager.createBubbleAndCast activates a bubble with SetActiveRecursively(true),
		// which wakes this child too. Turning playOnAwake off keeps the stars from playing at that
		// moment.
		stars.GetComponent<ParticleSystem>().playOnAwake = false;
		go.GetComponent<BubbleScript>().effectStarsFall = stars;
		return go;
	}

	private GameObject Particles(string name)
	{
		// A particle prefab is nothing but a ParticleSystem under the inactive holder.
		return this.Prefab(name, typeof(ParticleSystem));
	}

	private GameObject PointsLabel(string name, bool awesome, bool combo)
	{
		// PointsScript, ResizeFontTranslation and the UILabel sit on one object, so one copy from
		// the pool brings all three.
		GameObject go = this.Prefab(name, typeof(UILabel), typeof(ResizeFontTranslation), typeof(PointsScript));
		go.GetComponent<PointsScript>().isAwesome = awesome;
		go.GetComponent<PointsScript>().isCombo = combo;
		return go;
	}
}
