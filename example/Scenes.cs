/*
 * Builds the two scenes the host can load, Menu and House, by creating objects and wiring
 * components in code, so Register has to run before Host.Load names either one. Each build fills
 * the static fields with the objects it made, and Program reads those fields to report state.
 * Fields of the scene not currently loaded still point at objects the host removed when it
 * switched. Menu links its buttons to one shared fader sprite. House gives each haunted object the
 * same scare settings through Haunted and assembles the hunter through Hunter.
 */
using UnityEngine;

/// <summary>
/// The editor's part: builds the menu and the house from the project's components, as the scene
/// files would. Art and sound are blank placeholders: plain materials and silent clips.
/// </summary>
public static class Scenes
{
	public static GameObject hudCamera, play, credits, quit, fader, creditsPanel, backdrop, background, clouds, splash;
	public static GameObject player, body, mainCamera, lamp, door, radio, fan, hunter, houseDoor, winScreen, loseScreen;

	public static void Register()
	{
		Host.Register("Menu", Menu);
		Host.Register("House", House);
	}

	/// <summary>
	/// The active state is set before any component is added, so with active false AddComponent
	/// wakes nothing until the object is switched on. The position is written after parenting, as a
	/// local position: Camera Target at (0, 0.6, 0) under Body at (0, 0.9, 0) under Player at the
	/// origin ends up at world (0, 1.5, 0).
	/// </summary>
	static GameObject Make(string name, Vector3 position, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject made = new GameObject(name) { tag = tag };
		made.SetActive(active);
		if (parent != null)
			made.transform.parent = parent.transform;
		made.transform.localPosition = position;
		return made;
	}

	/// <summary>
	/// Mono at 44100 samples a second, so the clip's length comes out as the given seconds: 0.5
	/// gives 22050 samples, and the radio's 600 gives 26,460,000, still within int.
	/// </summary>
	static AudioClip Silent(string name, float seconds)
	{
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
	}

	public static void Menu()
	{
		hudCamera = Make("tk2dCameraHUD", Vector3.zero);
		hudCamera.AddComponent<Camera>();
		// As an inactive child of the HUD camera, the fader starts hidden; the play and credits
		// buttons both receive its sprite.
		fader = Make("Fader", new Vector3(0, 0, 1), hudCamera, active: false);
		tk2dSprite faderSprite = fader.AddComponent<tk2dSprite>();
		creditsPanel = Make("Credits Panel", new Vector3(0, 0, 5), active: false);

		play = MenuButton("Play", 2);
		ButtonLoadScene load = play.AddComponent<ButtonLoadScene>();
		load.faderSprite = faderSprite;
		load.sceneName = "House";
		credits = MenuButton("Credits", 0);
		ButtonOpenGameObject open = credits.AddComponent<ButtonOpenGameObject>();
		open.faderSprite = faderSprite;
		open.gameObjectToOpen = creditsPanel;
		open.shouldToogle = true;
		quit = MenuButton("Quit", -2);
		quit.AddComponent<ButtonCloseGame>();

		backdrop = Make("Backdrop", new Vector3(0, 0, 20));
		backdrop.AddComponent<MenuScroll>().maxDistance = 4;
		background = Make("Background", Vector3.zero);
		background.AddComponent<GUITexture>();
		background.AddComponent<FitToScreen>();
		clouds = Make("Clouds", new Vector3(0, 0, 30));
		clouds.AddComponent<Renderer>();
		clouds.AddComponent<ScrollTexture>().scrollSpeed = new Vector2(0.1f, 0.05f);
		splash = Make("Splash", new Vector3(0, 0, 2));
		splash.AddComponent<DestroySelf>().destroyTime = 2;
	}

	/// <summary>
	/// Each button is a 3 by 1 by 1 box tagged MenuButton on the plane z = 10, at the given height
	/// (2, 0 and -2 for the three made in Menu).
	/// </summary>
	static GameObject MenuButton(string name, float height)
	{
		GameObject button = Make(name, new Vector3(0, height, 10), tag: "MenuButton");
		button.AddComponent<BoxCollider>().size = new Vector3(3, 1, 1);
		button.AddComponent<GenericButton>();
		return button;
	}

	public static void House()
	{
		GameManager game = Make("GameManager", Vector3.zero).AddComponent<GameManager>();
		game.winScreen = winScreen = Make("Win Screen", Vector3.zero, active: false);
		game.loseScreen = loseScreen = Make("Lose Screen", Vector3.zero, active: false);
		GameObject speakers = Make("AudioManager", Vector3.zero);
		AudioManager audio = speakers.AddComponent<AudioManager>();
		audio.audioSource = speakers.AddComponent<AudioSource>();
		// One half-second silent clip for each name of AudioManager.SoundNames, in the order
		// Enum.GetNames returns them, so a name added to the enum gets a clip here with no other
		// change.
		audio.audioSounds = System.Array.ConvertAll(System.Enum.GetNames(typeof(AudioManager.SoundNames)), name => Silent(name, 0.5f));
		// A 40 by 1 by 40 box centred at y -0.5, so its top face is at y 0.
		Make("Floor", new Vector3(0, -0.5f, 0)).AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);

		player = Make("Player", Vector3.zero, tag: "Player");
		// The body's 1.8-high box, centred at 0.9, spans y 0 to 1.8 and stands on the floor's top;
		// GameManager and PlayerMovement are given Body, not the Player root.
		body = Make("Body", new Vector3(0, 0.9f, 0), player, "Player");
		body.AddComponent<Rigidbody>().useGravity = false;
		body.AddComponent<BoxCollider>().size = new Vector3(1, 1.8f, 1);
		CameraRotateMouse look = body.AddComponent<CameraRotateMouse>();
		look.mouseSpeedX = look.mouseSpeedY = 20;
		GameObject eye = Make("Camera Target", new Vector3(0, 0.6f, 0), body);
		game.playerObject = body;
		PlayerBehavoir haunting = player.AddComponent<PlayerBehavoir>();
		haunting.hunterProgress = Make("Hunter Meter", Vector3.zero).AddComponent<tk2dUIProgressBar>();
		PlayerMovement movement = player.AddComponent<PlayerMovement>();
		movement.playerObject = body.transform;
		movement.walkSpeed = 5;
		movement.playerGravity = new Vector3(0, -9.81f, 0);

		// Not parented to the eye: it starts at the eye's world position (0, 1.5, 0) and
		// SmoothCameraFollow moves it after that target. The MainCamera tag lets Camera.main find
		// it.
		mainCamera = Make("Main Camera", eye.transform.position, tag: "MainCamera");
		movement.playerCam = look.cameraObject = mainCamera.AddComponent<Camera>();
		SmoothCameraFollow follow = mainCamera.AddComponent<SmoothCameraFollow>();
		follow.cameraTarget = eye.transform;
		follow.cameraFollowSpeed = 10;

		lamp = Make("Lamp", new Vector3(0, 1.5f, 6));
		GameObject shade = Make("Shade", new Vector3(0, 0.3f, 0), lamp);
		shade.AddComponent<Renderer>();
		shade.AddComponent<Rigidbody>().isKinematic = true;
		Object_Light light = lamp.AddComponent<Object_Light>();
		light.lightProperties = new LightProperties { light = lamp.AddComponent<Light>(), lightIntensity = 1, lightColor = Color.white, shade = shade };
		Haunted(light, new Vector3(0.5f, 0.5f, 0.5f));

		door = Make("Door", new Vector3(-3, 0.9f, 3));
		// Frame is made before Panel, so Panel is the door's child 1, the child Program reads to
		// report the door's angle; swapping these two lines changes what is reported.
		Make("Frame", Vector3.zero, door);
		Make("Panel", new Vector3(0.5f, 0, 0), door);
		Haunted(door.AddComponent<Object_Door>(), new Vector3(1.2f, 1.8f, 1.2f));

		radio = Make("Radio", new Vector3(3, 1.5f, 3));
		radio.AddComponent<AudioSource>();
		radio.AddComponent<Rigidbody>().isKinematic = true;
		Object_Radio set = radio.AddComponent<Object_Radio>();
		set.radioProperties = new RadioProperties { audio = Silent("Radio", 600) };
		Haunted(set, new Vector3(0.6f, 0.6f, 0.6f));

		fan = Make("Fan", new Vector3(6, 0.9f, -3));
		BoxCollider wind = fan.AddComponent<BoxCollider>();
		wind.isTrigger = true;
		wind.size = new Vector3(3, 2, 3);
		GameObject blade = Make("Blade", new Vector3(0, 1, 0), fan);
		Rotate spin = blade.AddComponent<Rotate>();
		spin.rotateAxis = Vector3.up;
		spin.rotateAmount = 6;
		Fan blower = fan.AddComponent<Fan>();
		blower.fanBlade = blade;
		blower.fanSpeed = 600;

		// The house door has to exist before Hunter runs, because Hunter reads
		// houseDoor.transform.
		houseDoor = Make("House Door", new Vector3(0, 0.9f, 18));
		hunter = Hunter("Hunter", new Vector3(0, 0.9f, 10));
		// Placed at z 10 and facing -Z, the hunter looks toward the player's start at the origin.
		hunter.transform.forward = -Vector3.forward;
	}

	/// <summary>
	/// Every haunted object gets the same settings: a scare radius of 8, 30 for a toggle and 50 for
	/// an overload, with possession allowed. Only the collider size differs, for example a 0.5 cube
	/// for the lamp and 1.2 by 1.8 by 1.2 for the door.
	/// </summary>
	static void Haunted(Objects haunted, Vector3 size)
	{
		haunted.gameObject.AddComponent<BoxCollider>().size = size;
		haunted.objectProperties = new TriggeredObject { canScareAi = true, scareRadius = 8 };
		haunted.toggleProperties = new ToggleProperties { canToggle = true, scareValue = 30 };
		haunted.overloadProperies = new OverloadProperties { canOverload = true, scareValue = 50 };
		haunted.possessProperties = new PossessProperties { canPossess = true };
	}

	public static GameObject Hunter(string name, Vector3 position)
	{
		GameObject made = Make(name, position, tag: "AI");
		made.AddComponent<BoxCollider>().size = new Vector3(1, 1.8f, 1);
		NavMeshAgent walker = made.AddComponent<NavMeshAgent>();
		made.AddComponent<Animation>();
		Agent agent = made.AddComponent<Agent>();
		agent.navAgent = walker;
		AgentBehaviors behaviour = made.AddComponent<AgentBehaviors>();
		behaviour.navMeshAgent = walker;
		behaviour.navAgent = agent;
		behaviour.rationality = 1;
		// Names and speeds are given in matching order, six each, so Walk sits beside 1.5, Run
		// beside 3 and Chase beside 3.5.
		behaviour.animationNames = new[] { "Sit", "Stand", "Walk", "Look", "Run", "Chase" };
		behaviour.movementSpeeds = new[] { 0, 0, 1.5f, 0, 3, 3.5f };
		behaviour.currentState = AgentBehaviors.BehaviorStates.StandingAnimation;
		behaviour.defaultStates = new[] { AgentBehaviors.BehaviorStates.StandingAnimation, AgentBehaviors.BehaviorStates.Patrol, AgentBehaviors.BehaviorStates.SittingAnimation };
		behaviour.defaultStatesGoTo = new Transform[0];
		// Patrol points are 2 ahead on Z, at (0, 0.9, 12) for the House hunter, and the starting
		// point itself.
		behaviour.patrolTargets = new[] { Make(name + " Patrol A", position + new Vector3(0, 0, 2)).transform, Make(name + " Patrol B", position).transform };
		behaviour.houseDoor = houseDoor.transform;

		// The scareness text is a root object, not a child of the hunter; HUDPosition is given the
		// hunter as its target.
		GameObject marker = Make(name + " Scareness", Vector3.zero);
		behaviour.scarenessText = marker.AddComponent<tk2dTextMesh>();
		marker.AddComponent<HUDPosition>().target = made.transform;
		// The alert symbol is an inactive child 1.3 above the hunter, so AlertSymbol's Awake and
		// OnEnable wait until something activates it.
		GameObject alert = Make(name + " Alert", new Vector3(0, 1.3f, 0), made, active: false);
		alert.AddComponent<AlertSymbol>().symbolTime = 2;
		AgentDetection eyes = made.AddComponent<AgentDetection>();
		eyes.npcBehavior = behaviour;
		eyes.alertSymbol = alert;
		eyes.scareHigh = 5;
		eyes.scareMedium = 2;
		return made;
	}
}
