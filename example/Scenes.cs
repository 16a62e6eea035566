// The host's part: the game's two scenes, built in code in place of the ones the Unity editor saves.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Each builder runs inside Engine.Load, which blocks activation while it runs and then activates
/// every root. Scripts therefore get Awake and OnEnable only after all the field assignments in a
/// builder are done.
/// </summary>
public static class Scenes
{
	/// <summary>The mixer is an asset, so it outlives the scenes.</summary>
	public static readonly AudioMixer mixer = new AudioMixer("MasterMixer");
	/// <summary>
	/// The three snapshots belong to the shared mixer and go to the main scene's PauseManager,
	/// while the menu's scripts get the mixer itself.
	/// </summary>
	static readonly AudioMixerSnapshot normal = new AudioMixerSnapshot(mixer, "normal");
	static readonly AudioMixerSnapshot paused = new AudioMixerSnapshot(mixer, "paused");
	static readonly AudioMixerSnapshot unpaused = new AudioMixerSnapshot(mixer, "unpaused");

	/// <summary>The slider whose moves call each slider callback.</summary>
	public static readonly Dictionary<string, Slider> sliders = new Dictionary<string, Slider>();

	public static void Register()
	{
		// The keys are the scene names that scripts and the host load. Engine.Load indexes this
		// dictionary, so a name not registered here throws.
		SceneManager.builders["Main_Menu"] = MainMenu;
		SceneManager.builders["MainScene"] = MainScene;
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		// The parent is set before SetActive. An object made inactive is left out of the engine's
		// messages, physics and visibility checks, which look only at objects active in the
		// hierarchy.
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static GameObject Common()
	{
		// The MainCamera tag lets Camera.main find this camera. With the default orthographic size
		// 5 and aspect 0.5625 it sees x within ±2.8125 and y within ±5 of its position, which is
		// the origin at build time.
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>().aspect = 0.5625f;
		// Both scenes get this Sounds/ButtonPress source, and the camera is returned so the main
		// scene can add its blur and follow scripts to it.
		Make("ButtonPress", Make("Sounds")).AddComponent<AudioSource>();
		return camera;
	}

	static void MainMenu()
	{
		Common();
		GameObject canvas = Make("Canvas");
		GameObject menu = Make("MenuPanel", canvas);
		GameObject play = Make("Play", menu);
		// The play button starts on its unpressed sprite, and changeimage holds both sprites and
		// the button.
		changeimage hover = play.AddComponent<changeimage>();
		hover.unPressedbtn = new Sprite("play");
		hover.pressPlaybtn = new Sprite("play pressed");
		hover.Btn = play.AddComponent<Button>();
		play.AddComponent<Image>().sprite = hover.unPressedbtn;
		GameObject speedo = Make("Speedometer", menu);
		speedo.AddComponent<SpeedoSelection>().text = speedo.AddComponent<Text>();

		// Only the menu panel starts visible; the settings, records, exit and loading panels start
		// inactive.
		GameObject settings = Make("SettingsPanel", canvas, false);
		// The keys are the Type.Method text of the press command, so Program.Press can move the
		// matching slider. Each menu build overwrites these keys with that build's sliders.
		sliders["MixLevels.SetMusicLvl"] = Make("Music", settings).AddComponent<Slider>();
		sliders["MixLevels.SetSfxLvl"] = Make("Sfx", settings).AddComponent<Slider>();

		GameObject records = Make("RecordsPanel", canvas, false);
		// The record table script sits on the active canvas rather than on the hidden panel, so it
		// still receives messages while RecordsPanel is inactive. It is given ten name and score
		// label pairs, indices 0 to 9.
		showrec table = canvas.AddComponent<showrec>();
		table.setNameText = new Text[10];
		table.setScoreText = new Text[10];
		for (int i = 0; i < 10; i++)
		{
			table.setNameText[i] = Label("Name" + i, records);
			table.setScoreText[i] = Label("Score" + i, records);
		}

		GameObject exit = Make("ExitPanel", canvas, false);
		Label("Question", exit, "Exit the game?");
		GameObject loading = Make("LoadingPanel", canvas, false);

		GameObject managers = Make("MenuManager");
		MenuManager manager = managers.AddComponent<MenuManager>();
		manager.loadingPanel = loading;
		manager.SettingPanel = settings;
		manager.menuPanel = menu;
		manager.ExitPanel = exit;
		manager.RecPanel = records;
		manager.masterMixer = mixer;
		// The manager is handed the same Slider objects as the press registry, so a pressed value
		// and the manager's sliders agree.
		manager.musicslider = sliders["MixLevels.SetMusicLvl"];
		manager.soundeffectslider = sliders["MixLevels.SetSfxLvl"];
		// The loader's bar and image sit under the hidden loading panel, and the image is itself
		// inactive as well.
		manager.clickToLoad = managers.AddComponent<ClickToLoadAsyc>();
		manager.clickToLoad.loadingBar = Make("LoadingBar", loading).AddComponent<Slider>();
		manager.clickToLoad.LoadingImage = Make("LoadingImage", loading, false);
		manager.clickToLoad.LoadingImage.AddComponent<Image>().sprite = new Sprite("loading");
		managers.AddComponent<MixLevels>().masterMixer = mixer;
		ExitGame exitGame = managers.AddComponent<ExitGame>();
		exitGame.exitPanel = exit;
		exitGame.menuPanel = menu;
	}

	static void MainScene()
	{
		GameObject camera = Common();
		// The blur starts disabled, and the show command prints it as off until a script enables
		// it.
		camera.AddComponent<MotionBlur>().enabled = false;

		GameObject canvas = Make("GameCanvas");
		GameObject play = Make("PlayPanel", canvas);
		GameObject header = Make("Header", play);
		Make("CarHealthImage", header).AddComponent<Image>();
		Text score = Label("Score", header);
		// The boost indicator starts hidden, with the slider for boostTime under it.
		GameObject boost = Make("BoostImage", play, false);
		boost.AddComponent<Image>().sprite = new Sprite("boost");
		boost.AddComponent<boostTime>().slider = Make("BoostSlider", boost).AddComponent<Slider>();
		GameObject analog = Make("A", play);
		Make("Needle", analog).AddComponent<Analogspeedmeter>().text = Label("Reading", analog);
		GameObject digital = Make("D", play);
		Make("Meter", Make("bg", digital)).AddComponent<Image>().sprite = new Sprite("meter");
		DSpeedMeter meter = digital.AddComponent<DSpeedMeter>();
		meter.kmpText = Label("Kmh", digital);
		meter.mphText = Label("Mph", digital);
		Text countdown = Label("Countdown", play);

		// The game buttons and every overlay panel start inactive, so only the play panel shows
		// until a script switches them on.
		GameObject buttons = Make("GameButtons", canvas, false);
		GameObject pausePanel = Make("PausePanel", canvas, false);
		Label("Title", pausePanel, "Paused");
		GameObject quitPanel = Make("QuitPanel", canvas, false);
		Label("Question", quitPanel, "Quit to the menu?");
		GameObject over = Make("GameOverPanel", canvas, false);
		// Three labels are named Score (in the header, the game-over panel and the save panel); in
		// the show output only their parents tell them apart.
		Text overScore = Label("Score", over), best = Label("Best", over);
		GameObject save = Make("SavePanel", canvas, false);
		Text saveScore = Label("Score", save);
		InputField nameInput = Make("Name", save).AddComponent<InputField>();
		Button saveButton = Make("Save", save).AddComponent<Button>();

		// The templates sit under an inactive root, so the engine sends their scripts no messages
		// and leaves them out of physics and visibility.
		GameObject prefabs = Make("Prefabs", null, false);
		GameObject explosion = Prefab("Explosion", prefabs, "Untagged", "explosion");
		DestorySelf selfDestroy = explosion.AddComponent<DestorySelf>();
		selfDestroy.time = 1;
		// This component is disabled, so its Start, which schedules the object's removal after
		// time seconds, is not sent while it stays disabled.
		selfDestroy.enabled = false;
		explosion.AddComponent<Emiiter>().time = 0.5f;
		explosion.AddComponent<EllipsoidParticleEmitter>();
		// Top cars keep x between 1.3 and 2.2 and down cars between -2.2 and -1.3, both inside the
		// player's x range of ±2.2.
		GameObject topCar = Car("TopCar", prefabs, 15, 1.3f, 2.2f);
		GameObject downCar = Car("DownCar", prefabs, -3, -2.2f, -1.3f);
		GameObject repair = Pickup("Repair", prefabs, "RepairPackage");
		GameObject boostPackage = Pickup("Boost", prefabs, "BoostPackage");

		// The player starts inactive at y -3, inside its y range of -4 to -1, with a 1 by 2 box.
		GameObject player = Make("Player", null, false);
		player.transform.position = new Vector3(0, -3, 0);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Collider2D>().size = new Vector2(1, 2);
		player.AddComponent<SpriteRenderer>().sprite = new Sprite("player car");
		PlayerController controller = player.AddComponent<PlayerController>();
		controller.Speed = 5;
		controller.boundery = new Boundery { Xmin = -2.2f, Xmax = 2.2f, Ymin = -4, Ymax = -1 };
		PlayerHealth health = player.AddComponent<PlayerHealth>();
		health.currentHealth = 100;
		health.explosion = explosion;
		// Five sprites cover health 100 down to 0 in steps of 25, with full health at index 0.
		health.carhealthimages = new[] { new Sprite("health 100"), new Sprite("health 75"), new Sprite("health 50"), new Sprite("health 25"), new Sprite("health 0") };
		foreach (string damage in new[] { "1st Time Accident", "2nd Time Accident", "3rd Time Accident" })
			Make(damage, player, false);
		camera.AddComponent<CameraFoll>().target = player.transform;

		GameObject road = Make("Road");
		road.AddComponent<SpriteRenderer>().sprite = new Sprite("road");
		road.AddComponent<AudioSource>();
		Bg_scrolling scrolling = road.AddComponent<Bg_scrolling>();
		scrolling.tileSizeZ = 10;
		scrolling.audioSource = Make("Engine", road).AddComponent<AudioSource>();
		scrolling.playerhealth = health;
		scrolling.boostsPartial = new ParticleSystem[4];
		// BoostParticles1 to 4 start inactive, and only the first two (i 0 and 1) get circle
		// motion.
		for (int i = 0; i < 4; i++)
		{
			GameObject particles = Make("BoostParticles" + (i + 1), road, false);
			scrolling.boostsPartial[i] = particles.AddComponent<ParticleSystem>();
			if (i < 2) particles.AddComponent<PS_CircleMotion>().Zvalue = 5;
		}

		// The crash, repair and boost scripts all sit on the player, whose Rigidbody2D lets the
		// engine report its overlaps with pickups, which have no body of their own.
		DestoryByContact crash = player.AddComponent<DestoryByContact>();
		crash.bgscrolling = scrolling;
		crash.playerHealth = health;
		crash.explo = explosion;
		crash.accidentsound = Make("AccidentSound", player).AddComponent<AudioSource>();
		RepairbyContact repairing = player.AddComponent<RepairbyContact>();
		repairing.playerHealth = health;
		repairing.repairclip = Make("RepairSound", player).AddComponent<AudioSource>();
		BoostbyContact boosting = player.AddComponent<BoostbyContact>();
		boosting.bg_scrolling = scrolling;
		boosting.boostsound = Make("BoostSound", player).AddComponent<AudioSource>();

		GameObject managers = Make("GameController");
		GameController game = managers.AddComponent<GameController>();
		ScoreManager scores = managers.AddComponent<ScoreManager>();
		scores.scoreText = score;
		scores.savePanelScoreText = saveScore;
		scores.scoreTextGameOver = overScore;
		scores.bestScoreTextGameover = best;
		game.road = scrolling;
		game.Enemycarfromtop = new[] { topCar };
		game.Enemycarfromdown = new[] { downCar };
		game.pickUps = new[] { repair, boostPackage };
		game.gameOverPanel = over;
		game.gamebtnPanel = buttons;
		game.playerCar = player;
		game.startTimer = countdown;
		// The spawn point is x 2.2, y 6, one unit above the top edge (y 5) of the camera's view at
		// build time.
		game.SpawnValue = new Vector3(2.2f, 6, 0);
		game.Spawnwait = 5;
		game.minSpawnwait = 3;
		game.Startwait = 5;
		game.playerHealth = health;
		game.scoreManager = scores;
		// References run both ways here: the controller already knows health and road, and these
		// two lines give each of them the controller back.
		health.gameController = game;
		scrolling.gameconroller = game;

		PauseManager pause = managers.AddComponent<PauseManager>();
		pause.paused = paused;
		pause.unpaused = unpaused;
		pause.Snapshot = normal;
		pause.pausePanel = pausePanel;
		pause.gamebtnPanel = buttons;
		pause.quitpanel = quitPanel;
		pause.startTimer = countdown;
		saveRecord opener = managers.AddComponent<saveRecord>();
		opener.savePanel = save;
		opener.gameOverPanel = over;
		Cancel cancel = managers.AddComponent<Cancel>();
		cancel.saveRecord = save;
		cancel.gameOverPanel = over;
		HighScoreList list = managers.AddComponent<HighScoreList>();
		// HighScoreList and ScoreManager share the save panel's score Text.
		list.HscoreText = saveScore;
		list.HnameInput = nameInput;
		list.savepanel = save;
		list.gameOverpanel = over;
		list.btn = saveButton;
		managers.AddComponent<Restart>();
		managers.AddComponent<ShowSpeedo>();
	}

	static GameObject Prefab(string name, GameObject prefabs, string tag, string sprite)
	{
		GameObject prefab = Make(name, prefabs);
		prefab.tag = tag;
		prefab.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
		return prefab;
	}

	/// <summary>Enemy cars weave inside their own lane: top cars on the right, down cars on the left.</summary>
	static GameObject Car(string name, GameObject prefabs, float speed, float xmin, float xmax)
	{
		// The sprite follows the prefab name: only TopCar gets "top car", and any other name gets
		// "down car".
		GameObject car = Prefab(name, prefabs, "EnemyCar", name == "TopCar" ? "top car" : "down car");
		car.AddComponent<Rigidbody2D>();
		// Cars have the same 1 by 2 box as the player, so a car and the player touch when their
		// centres are less than 1 apart in x and less than 2 apart in y.
		car.AddComponent<Collider2D>().size = new Vector2(1, 2);
		car.AddComponent<Mover>().Speed = speed;
		EvasiveManover weave = car.AddComponent<EvasiveManover>();
		weave.dadge = 2;
		weave.smooth = 5;
		weave.maneuvertime = new Vector2(1, 2);
		weave.boundery = new Boundery { Xmin = xmin, Xmax = xmax };
		// Cars and pickups get OnBecameInvisible only after their position has been inside the
		// camera's view at least once.
		car.AddComponent<DestroyOnInvisible>();
		return car;
	}

	static GameObject Pickup(string name, GameObject prefabs, string tag)
	{
		GameObject pickup = Prefab(name, prefabs, tag, name);
		// Against the player's 1 by 2 box, a pickup touches when the centres are less than 0.9
		// apart in x and 1.4 in y. Without a Rigidbody2D, two pickups never report each other.
		pickup.AddComponent<Collider2D>().size = new Vector2(0.8f, 0.8f);
		pickup.AddComponent<Mover>().Speed = -3;
		// The sprite name comes from the lower-cased name, so Repair gives "repair package".
		pickup.AddComponent<RandomGift>().sprites = new[] { new Sprite(name.ToLower() + " package") };
		pickup.AddComponent<DestroyOnInvisible>();
		return pickup;
	}
}
