/*
 * Builds each scene's objects in code, in place of the engine loading them. Make creates tagged
 * objects placed at their parent's origin, Prefab keeps templates inactive, and Paint, Animate and
 * Sound attach blank materials and timed clips. Intro, Settings and Game each first empty the
 * engine with NewScene, then fill the public fields of the scripts with these objects. Click
 * stands in for the mouse by setting GUI.click and running one frame, which the engine clears
 * after OnGUI.
 */
using System;
using UnityEngine;

// The engine's part: the objects that the intro, settings and game scenes hold, built as the
// engine would load them, with blank placeholder art.
public static class Scenes
{
	public static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		if (parent != null)
		{
			made.transform.parent = parent;
			// Once it is parented, zeroing its local position and rotation puts the child at its
			// parent's origin, turned the same way.
			made.transform.localPosition = Vector3.zero;
			made.transform.localRotation = Quaternion.identity;
		}
		return made;
	}

	// A prefab is kept inactive, out of the scene's loop, until a script makes a copy of it.
	public static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject prefab = Make(name, null, tag);
		// Engine skips Start and Update for behaviours on objects that are not active in the
		// hierarchy, so a template's scripts never run.
		prefab.SetActive(false);
		return prefab;
	}

	public static Renderer Paint(GameObject gameObject, int materials)
	{
		Renderer renderer = gameObject.AddComponent<MeshRenderer>();
		// With materials at 0 the array is empty, and Renderer.material then has no element 0 to
		// read.
		renderer.materials = new Material[materials];
		for (int i = 0; i < materials; i++)
			renderer.materials[i] = new Material();
		return renderer;
	}

	// The first clip is the one that Play() plays.
	public static Animation Animate(GameObject gameObject, float length, params string[] clips)
	{
		Animation animation = gameObject.AddComponent<Animation>();
		foreach (string name in clips)
		{
			// Every clip gets the same length.
			AnimationClip clip = new AnimationClip { name = name, length = length };
			animation.AddClip(clip, name);
			if (animation.clip == null)
				animation.clip = clip;
		}
		return animation;
	}

	public static AudioSource Sound(GameObject gameObject, string clip, float length)
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		// The clip's length sets when a non-looping source stops playing in AudioSource.Advance.
		source.clip = new AudioClip { name = clip, length = length };
		return source;
	}

	// Presses the control that OnGUI drew last frame, as a click on its middle does.
	public static void Click(GUI.Drawn control)
	{
		// For a control at x 10, y 20, 100 wide and 40 high, the click lands at (60, 40).
		GUI.click = new Vector2(control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2);
		// Engine sets GUI.click back to null after OnGUI, so the press lasts only this frame.
		Engine.RunFrame(1 / 30f);
	}

	public static RandomCamera Intro()
	{
		// NewScene empties the objects, the pending destroys, the coroutines and the touching
		// pairs, and sets the time back to 0.
		Engine.NewScene();
		GameObject camera = Make("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera>();
		RandomCamera randomCamera = camera.AddComponent<RandomCamera>();
		randomCamera._target = Make("Target").transform;
		randomCamera.quabetixLogo = Make("Studio Logo").transform;
		// The studio logo stands 1 unit above the game logo.
		randomCamera.quabetixLogo.position = new Vector3(0, 1.48f, 0);
		randomCamera.gameLogo = Make("Game Logo").transform;
		randomCamera.gameLogo.position = new Vector3(0, 0.48f, 0);
		// Both fields hold the same transform.
		randomCamera.quabetix = randomCamera.quabetixLogo;
		randomCamera.cubes = Make("Cubes").transform;
		randomCamera.games = Make("Letters").transform;
		for (int i = 0; i < 4; i++)
		{
			// Four cubes and four letters, each with a body; a body starts kinematic in the stub
			// until a script releases it.
			Make("Cube " + i, randomCamera.cubes).AddComponent<Rigidbody>();
			Make("Letter " + i, randomCamera.games).AddComponent<Rigidbody>();
		}
		return randomCamera;
	}

	public static GUISettingss Settings()
	{
		Engine.NewScene();
		GUISettingss settings = Make("Settings").AddComponent<GUISettingss>();
		settings.skintop = new GUISkin();
		settings.skinmiddle = new GUISkin();
		settings.skinbottom = new GUISkin();
		settings.skinrest = new GUISkin();
		// Twelve flag skins, indexes 0 to 11.
		settings.skinFlags = new GUISkin[12];
		for (int i = 0; i < 12; i++)
			settings.skinFlags[i] = new GUISkin();
		return settings;
	}

	/// <summary>
	/// References to the built scripts, so the host can read their state between frames.
	/// </summary>
	public class GameScene
	{
		public Camera camera;
		public SongVoiceBehaviour song;
		public UnderwaterCamera underwater;
		public Collider water;
		public HUDBehaviour hud;
		public GameInfo info;
		public PlayerController player;
		public RustyAnimationFinisher finisher;
		public SeaBehaviour sea;
		public SpawnerBehaviour spawner;
		public DayCycle day;
		public Instructions instructions;
		public TrialControl trial;
	}

	public static GameScene Game()
	{
		Engine.NewScene();
		GameScene scene = new GameScene();

		// The main camera with the music, the song voice, the splash sounds and the trigger that
		// tells when it goes under the water, a box whose top is the sea's surface.
		GameObject camera = Make("Main Camera", null, "MainCamera");
		// The camera starts 2 units up and 10 back.
		camera.transform.position = new Vector3(0, 2, -10);
		scene.camera = camera.AddComponent<Camera>();
		Sound(camera, "Music", 120);
		GameObject songVoice = Make("SongVoice", camera.transform);
		Animate(songVoice, 30, "Song Voice");
		Sound(songVoice, "Voice", 30);
		scene.song = songVoice.AddComponent<SongVoiceBehaviour>();
		Sound(Make("SharkWaterSplash", camera.transform), "Shark Water Splash", 1);
		Sound(Make("WaterRun", camera.transform), "Water Run", 2);
		GameObject water = Make("Water", null, "Y_Kill");
		water.transform.position = new Vector3(0, -50, 0);
		// With the stub's bounds, whose centre is the position and whose size is the scale, the
		// water box runs from y -100 to 0 and from -500 to 500 in x and z.
		water.transform.localScale = new Vector3(1000, 100, 1000);
		scene.water = water.AddComponent<Collider>();

		GameObject seaObject = Make("Sea");
		Paint(seaObject, 1);
		GameObject hud = Make("HUD", null, "HUD");
		Animate(hud, 15, "Oxygen Decreasing");
		scene.hud = hud.AddComponent<HUDBehaviour>();
		scene.hud.energyBar = Make("Energy Bar", hud.transform).transform;
		scene.hud.airBar = Make("Air Bar", hud.transform).transform;
		Paint(scene.hud.airBar.gameObject, 1);
		scene.hud.backGroundAir = Make("Air Background", hud.transform).transform;
		Paint(scene.hud.backGroundAir.gameObject, 1);
		scene.hud.score = Make("Score", hud.transform).transform;
		Paint(scene.hud.score.gameObject, 1);
		scene.hud.scoreFrom = Make("Score From", hud.transform).transform;
		scene.hud.scoreTo = Make("Score To", hud.transform).transform;
		scene.hud.scoreTo.eulerAngles = new Vector3(0, 180, 0);
		scene.hud.HUDContainer = Make("Container", hud.transform).transform;
		Paint(scene.hud.HUDContainer.gameObject, 1);
		scene.hud.HUDTop = Make("Top", hud.transform).transform;
		scene.hud.sea = seaObject.transform;
		scene.hud.airColor = new Color(0.3f, 0.6f, 1);
		scene.hud.drownColor = new Color(1, 0.1f, 0.1f);
		scene.hud.scoreTextures = new Texture[] { new Texture2D { name = "Score 0" }, new Texture2D { name = "Score 1" } };

		GameObject underwater = Make("UnderwaterCamera", camera.transform);
		// The trigger sits at the camera's own position, y 2, which is 2 units above the water's
		// top, so it can only enter the water once the camera goes down.
		underwater.AddComponent<Collider>().isTrigger = true;
		scene.underwater = underwater.AddComponent<UnderwaterCamera>();
		scene.underwater.outerSea = Make("Outer Sea", seaObject.transform).transform;
		Paint(scene.underwater.outerSea.gameObject, 1);
		scene.underwater.innerSea = Make("Inner Sea").transform;
		// The inner sea and, further down, the underwater sparks start inactive, so they are out
		// of the frame loop and out of the physics queries.
		scene.underwater.innerSea.gameObject.SetActive(false);
		scene.underwater.seaWalls = Make("Sea Walls").transform;
		scene.underwater.underWaterSparks = Make("Underwater Sparks").transform;
		scene.underwater.underWaterSparks.gameObject.SetActive(false);
		scene.underwater.windLoopAS = Sound(Make("WindLoop", camera.transform), "Wind Loop", 10);
		// A looping source is never stopped by AudioSource.Advance when its clip runs out.
		scene.underwater.windLoopAS.loop = true;
		// The same clip object as the wind source's, while the underwater loop below is a separate
		// clip on no source.
		scene.underwater.windLoop = scene.underwater.windLoopAS.clip;
		scene.underwater.underWaterLoop = new AudioClip { name = "Underwater Loop", length = 10 };
		// The lookup goes by child name, so it needs the SharkWaterSplash child made under the
		// camera earlier.
		scene.underwater.waterSplash = camera.transform.Find("SharkWaterSplash").GetComponent<AudioSource>();
		scene.underwater.audioSourcesControl = new AudioSource[] { scene.underwater.windLoopAS, scene.underwater.waterSplash };
		scene.underwater.HUD = scene.hud;

		GameObject info = Make("GameInfo", null, "GameInfo");
		scene.info = info.AddComponent<GameInfo>();
		scene.info.guiFont = new GUIStyle();
		scene.info.skinempty = new GUISkin();
		// Twelve game over images, indexes 0 to 11.
		scene.info.gameOverImgs = new Texture2D[12];
		for (int i = 0; i < 12; i++)
			scene.info.gameOverImgs[i] = new Texture2D { name = "Game Over " + i };
		// Fish values: green 10, yellow 5, red 2, and the puffer takes 20 away.
		scene.info.greenNutrition = 10;
		scene.info.yellowNutrition = 5;
		scene.info.redNutrition = 2;
		scene.info.pufferNutrition = -20;
		scene.info.sea = seaObject;

		// The player hangs two levels under the root that follows the sea.
		GameObject rustyRoot = Make("Rusty Root");
		// Root, then Pivot, then Rusty, all at the world origin, because Make puts each child at
		// its parent's origin.
		GameObject rusty = Make("Rusty", Make("Rusty Pivot", rustyRoot.transform).transform, "Rusty");
		// Two materials; the first one is also handed to the day cycle as a night material.
		Paint(rusty, 2);
		// Each clip lasts 0.5 s, which is PlayerController's moveTime, so AnimSpeedSync gives
		// speed 0.5/0.5 = 1; after moveTime drops to 0.3 it gives about 1.67. Gliding, the first
		// clip, is the one that Play() plays.
		Animate(rusty, 0.5f, "PELICANO Gliding", "PELICANO Swimming", "PELICANO Octopus Escape Bottom", "PELICANO Shark Attack Reinicio (light)", "PELICANO Eated by Shark (gore)");
		rusty.AddComponent<Rigidbody>();
		// Rusty and the wing are the two bodies that RagdollEnabler sets free by turning off
		// isKinematic in every child.
		Make("Rusty Wing", rusty.transform).AddComponent<Rigidbody>();
		scene.player = rusty.AddComponent<PlayerController>();
		scene.player.HUD = scene.hud;
		scene.player.electricSound = Sound(Make("ElectricSound", rusty.transform), "Electric", 2);
		scene.finisher = rusty.AddComponent<RustyAnimationFinisher>();
		scene.finisher.shocks = new GameObject[] { Make("Shock 1", rusty.transform), Make("Shock 2", rusty.transform) };
		foreach (GameObject shock in scene.finisher.shocks)
			shock.AddComponent<ParticleEmitter>();
		scene.finisher.flappingAudio = Sound(Make("Flapping", rusty.transform), "Flapping", 1);
		scene.finisher.sea = seaObject.transform;
		scene.finisher.hittedColor = new Color(1, 0.2f, 0.2f);

		scene.sea = seaObject.AddComponent<SeaBehaviour>();
		scene.sea.xRotation = 6;
		// Parallel arrays of seven: the sea's speed at each checkpoint and the distance that
		// reaches it, the last one far enough never to be reached in a run.
		scene.sea.currentSpeed = new float[] { 6, 6, 8, 10, 12, 14, 16 };
		scene.sea.checkPointsDistances = new float[] { 0, 10, 25, 45, 70, 100, 100000 };
		scene.sea.speedChangeSound = Sound(Make("Speed Change", seaObject.transform), "Speed Change", 1);

		// The spawner: child 0 anchors the coasts, the others are the lanes.
		GameObject spawner = Make("Spawner", null, "Spawner");
		spawner.transform.position = new Vector3(0, 0, 20);
		// The anchor is child 0, 12 units to the right, and the three lanes at x -4, 0 and 4 are
		// children 1 to 3, all 20 units ahead.
		Make("Coast Anchor", spawner.transform).transform.localPosition = new Vector3(12, 0, 0);
		for (int lane = -1; lane <= 1; lane++)
			Make("Lane", spawner.transform).transform.localPosition = new Vector3(lane * 4, 0, 0);
		scene.spawner = spawner.AddComponent<SpawnerBehaviour>();
		scene.spawner.wantedFishAmount = 3;
		scene.spawner.respawner = Prefab("Respawner");
		scene.spawner.respawner.AddComponent<Respawner>();
		scene.spawner.respawnerParent = Make("Respawners").transform;
		scene.spawner.animalCOG = Make("Animal COG").transform;
		scene.spawner.sea = seaObject;
		scene.spawner.fishes = new GameObject[] { Prefab("Green Fish"), Prefab("Yellow Fish"), Prefab("Red Fish"), Prefab("Puffer Fish") };
		// Two coasts tagged coast, each with a collider and eight wave children.
		scene.spawner.coasts = new GameObject[] { Prefab("Coast A", "coast"), Prefab("Coast B", "coast") };
		foreach (GameObject coast in scene.spawner.coasts)
		{
			coast.AddComponent<Collider>();
			for (int i = 0; i < 8; i++)
				Make("Wave " + i, coast.transform);
		}
		scene.spawner.algae = Prefab("Algae", "Algae");
		scene.spawner.starfishes = Prefab("Starfishes");
		scene.spawner.crab = Prefab("Crab");
		GameObject crab = Make("CRAB", Make("Crab Legs", scene.spawner.crab.transform).transform);
		Animate(crab, 1, "Crab Walk", "Crab Dance");
		// These clips share only their names with the ones on the CRAB's animation and keep a
		// length of 0.
		crab.AddComponent<HazzardBehaviour>().animClips = new AnimationClip[] { new AnimationClip { name = "Crab Walk" }, new AnimationClip { name = "Crab Dance" } };

		GameObject shoal = Prefab("Fish Shoal", "Fish_1");
		GameObject[] pieces = { shoal, Prefab("Toxic Barrels", "Hazard"), Prefab("Island", "Island"), Prefab("Boat", "Boat"), Prefab("Sailboats", "Veleros") };
		// Only the toxic barrels get a collider.
		pieces[1].AddComponent<Collider>();
		foreach (GameObject piece in pieces)
		{
			PieceInfo info2 = piece.AddComponent<PieceInfo>();
			// All five pieces share this one array, so any piece may follow any other, itself
			// included, while each testList gets its own list of the five.
			info2.viableNextPiece = pieces;
			info2.testList.AddRange(pieces);
		}
		// Only the shoal carries a fish web.
		shoal.GetComponent<PieceInfo>().fishWeb = Prefab("Fish Web");
		scene.spawner.currentPiece = shoal;

		Make("Clouds", null, "Cloud").AddComponent<CloudsToy>();
		scene.day = Make("Day Cycle").AddComponent<DayCycle>();
		scene.day.cycleRate = 8;
		scene.day.duration = 4;
		scene.day.moonTime = 20;
		scene.day.sky = Make("Sky");
		Paint(scene.day.sky, 3);
		scene.day.sea = seaObject;
		scene.day.sparks = Make("Sparks").transform;
		scene.day.horizonWalls = Make("Horizon Walls").transform;
		for (int i = 0; i < 3; i++)
		{
			Paint(Make("Spark " + i, scene.day.sparks), 1);
			GameObject wall = Make("Horizon Wall " + i, scene.day.horizonWalls);
			Paint(wall, 2);
			// Three sparks with one material each and three horizon walls with two, each wall at
			// alpha 200 out of 255.
			wall.AddComponent<MaterialAlpha>().alpha = 200;
		}
		scene.day.moon = Make("Moon").transform;
		scene.day.seaSand = Make("Sand").transform;
		Paint(scene.day.seaSand.gameObject, 1);
		scene.day.mainLight = Make("Main Light").AddComponent<Light>();
		scene.day.secondaryLight = Make("Secondary Light").AddComponent<Light>();
		scene.day.nightSporlight = Make("Night Spotlight").AddComponent<Light>();
		// The very material object on Rusty, so a colour set here shows on the player.
		scene.day.nightMaterials = new Material[] { rusty.GetComponent<Renderer>().materials[0] };
		scene.day.mourningCloudColor = Color.white;
		scene.day.afternoonCloudColor = new Color(1, 0.6f, 0.3f);
		scene.day.nightCloudColor = new Color(0.1f, 0.1f, 0.3f);
		scene.day.mourningAmbientColor = new Color(0.8f, 0.8f, 0.8f);
		scene.day.nightAmbientColor = new Color(0.1f, 0.1f, 0.2f);
		scene.day.mourningLightAngle = new Vector3(50, 30, 0);
		scene.day.afternoonLightAngle = new Vector3(20, 30, 0);
		scene.day.nightLightAngle = new Vector3(10, 30, 0);
		scene.day.sparksColor = new Color(1, 1, 1, 0.8f);
		scene.day.rustyDayColor = Color.white;
		scene.day.nightMaterialsColor = new Color(0.3f, 0.3f, 0.5f);

		// Made after the HUD, so the HUD starts before the instructions read the setting.
		scene.instructions = Make("Instructions").AddComponent<Instructions>();
		scene.instructions.instructions = new Texture2D { name = "Instructions" };
		scene.instructions.skinrest = new GUISkin();
		GameObject trial = Make("Trial Control");
		// A source with no clip, while the koin clip below sits in its own field.
		trial.AddComponent<AudioSource>();
		scene.trial = trial.AddComponent<TrialControl>();
		scene.trial.koin = new AudioClip { name = "Koin", length = 1 };
		return scene;
	}
}
