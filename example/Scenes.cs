// The game's two scenes, built in code as the engine would load them from the scene files: only
// the objects, components and references that the scripts use. Art and sound are blank
// placeholders.
using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers the MainMenu and GamePlay scenes with the engine stand-in.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Each builder is stored under its scene name, so SceneManager.LoadScene with that name runs
	/// it on the next Engine.Frame. While a builder runs, Engine holds back Awake; once the whole
	/// scene exists, it wakes each root object, so every reference set here is in place before any
	/// script's Awake.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("GamePlay", GamePlay);
	}

	/// <summary>
	/// The GameObject constructor puts the object in the running scene. Setting the parent keeps
	/// the new object's world origin. Zeroing localPosition afterwards moves the child onto its
	/// parent's position; without that, a child of a parent at (200, 0, 50) would keep a
	/// localPosition of (-200, 0, -50).
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject obj = new GameObject(name) { tag = tag };
		obj.transform.parent = parent?.transform;
		obj.transform.localPosition = Vector3.zero;
		// Inactive objects, and every child under them, get no Awake, Start or Update until
		// something activates them.
		obj.SetActive(active);
		return obj;
	}

	/// <summary>
	/// Makes a new object named after the part, holding a single component of type T, and returns
	/// that component rather than the object.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Make(name, parent, active).AddComponent<T>();

	/// <summary>
	/// Sets the world position at ground height y = 0. The position setter subtracts the parent's
	/// position, so this also works for children.
	/// </summary>
	static GameObject At(GameObject obj, float x, float z)
	{
		obj.transform.position = new Vector3(x, 0f, z);
		return obj;
	}

	static void MainMenu()
	{
		// The menu updates before level selection, so an Escape that closes level selection
		// does not also reach the re-enabled menu.
		Camera camera = Add<Camera>("MainMenuCamera");
		// The menu script shares the camera's object, so its updates come from that object's place
		// in the scene order.
		MainMenuScript menu = camera.gameObject.AddComponent<MainMenuScript>();
		// One click sound is shared by the menu and level selection scripts.
		AudioSource click = Add<AudioSource>("ClickSound");
		GameObject menuUI = Make("MM_UI");
		// Level selection starts inactive, so its script gets its Awake only when LS_UI is first
		// activated.
		GameObject selectionUI = Make("LS_UI", null, false);
		AudioSource siren = Add<AudioSource>("PoliceSiren");
		PoliceLights lights = siren.gameObject.AddComponent<PoliceLights>();
		// Red starts on and blue off. PoliceLights flips red and then sets blue to the opposite of
		// red, so the two always alternate.
		lights.redLight = Make("RedLight", siren.gameObject);
		lights.blueLight = Make("BlueLight", siren.gameObject, false);

		menu.mainMenu_Camera = camera;
		menu.LS_UI = selectionUI;
		menu.MM_UI = menuUI;
		menu.policeSiren = siren;
		menu.ExitDialogue = Make("ExitDialogue", menuUI, false);
		menu.removeads_Button = Make("RemoveAdsButton", menuUI);
		menu.audionSource = click;

		LevelSelectionScript selection = selectionUI.AddComponent<LevelSelectionScript>();
		selection.mainMenu_Camera = camera;
		selection.policeSiren = siren;
		selection.LS_UI = selectionUI;
		selection.MM_UI = menuUI;
		selection.lockedDialog = Make("LockedDialog", selectionUI);
		selection.loading_image = Make("LoadingImage", selectionUI, false);
		selection.audionSource = click;
		// Button i + 1 holds lock image i. For example, button "3" has the child "Locked3" in slot
		// 2. Show turns the part of that name after "Locked" back into the level number.
		selection.locked_images = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// Each level button is named by its level number.
			GameObject button = Make((i + 1).ToString(), selectionUI);
			selection.locked_images[i] = Make("Locked" + (i + 1), button);
		}
	}

	static void GamePlay()
	{
		GameObject gamePlayUI = Make("GamePlay_UI");
		GameObject objective = Make("ObjectiveDialog", gamePlayUI);
		// The objective dialog starts off to the side at local x -700, the value Show prints for
		// it.
		objective.transform.localPosition = new Vector3(-700f, 0f, 0f);
		// The same dialog object is handed to both GamePlayScript and GameOverScript.
		GameObject gameOver = Make("GameOverDialog");

		GamePlayScript game = Add<GamePlayScript>("GamePlay");
		game.gamePause_Dialog = Make("PauseDialog");
		game.gameOver_Dialog = gameOver;
		game.gameObjective_Dialog = objective;
		game.objectiveTitle_Text = Add<Text>("ObjectiveTitle", objective);
		game.gameObjective_Text = Add<Text>("ObjectiveText", objective);
		// Sprites and audio clips are blank, and only their names tell them apart.
		game.AssaultRifle_sprite = new Sprite { name = "Assault_Sprite" };
		game.SniperRifle_sprite = new Sprite { name = "Sniper_Sprite" };
		game.weaponSprite = Add<Image>("WeaponIcon", gamePlayUI);
		game.priceText = Add<Text>("BalanceText", gamePlayUI);

		GameObject carUI = Make("PlayerCar_UI", null, false);
		GameObject tpsUI = Make("TPS_UI", null, false);
		// The game-over script and the clock share the GamePlay object, so a SendMessage to that
		// object reaches GamePlayScript, GameOverScript and TimeCounterGame alike.
		GameOverScript end = game.gameObject.AddComponent<GameOverScript>();
		end.gameOver_Dialog = gameOver;
		end.next_Button = Make("NextButton", gameOver);
		end.restart_Button = Make("RestartButton", gameOver);
		end.home_Button = Make("HomeButton", gameOver);
		end.removeAds_Button = Make("RemoveAdsButton", gameOver);
		end.TPS_UI = tpsUI;
		end.GamePlay_UI = gamePlayUI;
		end.playerCar_UI = carUI;
		end.RCK_UI = Make("RCK_UI", null, false);
		end.playerBike_UI = Make("PlayerBike_UI", null, false);
		end.map_Object = Make("Map");
		end.dialog_Title = Add<Image>("DialogTitle", gameOver);
		end.timesUp_Sprite = new Sprite { name = "TimesUp_Title" };
		end.missionComplete_Sprite = new Sprite { name = "MissionComplete_Title" };
		end.gameOverTitle_Sprite = new Sprite { name = "GameOver_Title" };
		end.VehicleCrashed_Sprite = new Sprite { name = "VehicleCrashed_Title" };
		end.bustedTitle_Sprite = new Sprite { name = "Busted_Title" };
		end.vehicleDestroy_Image = Add<Image>("VehicleDestroyImage", gameOver);
		end.missionComplete_AudioClip = new AudioClip { name = "MissionComplete" };
		end.missionFailed_AudioClip = new AudioClip { name = "MissionFailed" };
		end.GameOver_AudioSource = Add<AudioSource>("GameOverMusic");
		end.gamePlaye_AudioSource = Add<AudioSource>("GamePlayMusic");
		end.rateUs_Dialogue = Make("RateUsDialog", null, false);
		end.priceText = Add<Text>("PrizeText", gameOver);

		TimeCounterGame clock = game.gameObject.AddComponent<TimeCounterGame>();
		clock.gameOverScript = end;
		clock.timeText = Add<Text>("TimeText", gamePlayUI);

		// The player on foot, with the controller parts on a child.
		GameObject player = Make("Player", null, false, "Player");
		// Program's GetComponent<Collider>() finds this BoxCollider, because BoxCollider derives
		// from Collider.
		player.AddComponent<BoxCollider>();
		player.AddComponent<AudioSource>();
		Player playerScript = player.AddComponent<Player>();
		playerScript.gamePlayScript = game;
		playerScript.gameOverScript = end;
		playerScript.healthBar_Sprite = Add<Image>("HealthBar", tpsUI);
		playerScript.bloodDemage_Sprite = Add<Image>("BloodDamage", tpsUI);
		playerScript.bloodSpread_sprite = Make("BloodSpread", null, false);
		playerScript.bloodSpread_sprite.AddComponent<Animation>();
		playerScript.playerDeathSound = new AudioClip { name = "PlayerDeath" };
		playerScript.currentKills_Text = Add<Text>("CurrentKills", tpsUI);
		playerScript.totalKills_Text = Add<Text>("TotalKills", tpsUI);
		playerScript.playerCamera = Add<Camera>("PlayerCamera", player);
		// The camera sits 2 above and 4 behind the player. A parent only offsets position, so the
		// camera's own euler angles alone set the direction of its ViewportPointToRay.
		playerScript.playerCamera.transform.localPosition = new Vector3(0f, 2f, -4f);
		playerScript.playerCamera.gameObject.AddComponent<RaycastCamera>().CrossHair = Add<Image>("CrossHair", tpsUI);
		// The death camera starts inactive, so only the player camera runs at first.
		playerScript.playerDeathCamera = Add<Camera>("PlayerDeathCamera", player, false);
		// In OnDeath, each controller part on this child turns itself off and the ragdoll turns
		// itself on, which is why the ragdoll starts disabled. GetComponentInChildren reaches
		// these parts only while PlayerBody is active.
		GameObject body = Make("PlayerBody", player);
		body.AddComponent<CharacterIK>();
		body.AddComponent<ItemHandler>();
		body.AddComponent<ControllerHandler>();
		body.AddComponent<RigidbodyCharacterController>();
		body.AddComponent<AnimatorMonitor>();
		body.AddComponent<Inventory>();
		body.AddComponent<CharacterRagdoll>().enabled = false;
		playerScript.dummyCar = Dummy("DummyCar", 20f);
		playerScript.dummyCar2 = Dummy("DummyCar2", 30f);
		playerScript.dummyBike = Dummy("DummyBike", 40f);
		playerScript.dummyPoliceCar = Dummy("DummyPoliceCar", 50f);

		PlayerLevelSpawnPoint spawn = Add<PlayerLevelSpawnPoint>("PlayerLevelSpawnPoint");
		spawn.playerModel = player;
		// Spawn point i sits at x = i * 100 with a yaw of i * 10 degrees. For example,
		// spawnPoints[2] is at (200, 0, 0) facing 20 degrees, where the player car stands. The
		// parent stays at the origin, so local and world positions match.
		spawn.spawnPoints = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			spawn.spawnPoints[i] = At(Make("SpawnPoint" + (i + 1), spawn.gameObject), i * 100f, 0f);
			spawn.spawnPoints[i].transform.eulerAngles = new Vector3(0f, i * 10f, 0f);
		}

		// Police officers, out of range of the level 1 spawn point.
		GameObject bullet = Engine.Prefab(Make("PoliceBullet"));
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<BoxCollider>();
		bullet.AddComponent<ProjectileBullet>();
		GameObject muzzle = Engine.Prefab(Make("MuzzleFlash"));
		muzzle.AddComponent<ParticleSystem>();
		// Officers stand at z = 60 and share the bullet and muzzle-flash prefabs. Their fire
		// point, muzzle point and health bar background are children at the officer's own
		// position.
		PoliceMan Officer(string name, PoliceMan.PoliceType type, float x)
		{
			GameObject officer = At(Make(name, null, true, "police"), x, 60f);
			officer.AddComponent<BoxCollider>();
			officer.AddComponent<Animator>();
			officer.AddComponent<AudioSource>();
			PoliceMan police = officer.AddComponent<PoliceMan>();
			police.policeType = type;
			police.player = player.transform;
			police.playerScript = playerScript;
			police.projectileBullet = bullet;
			police.muzzel_Particle = muzzle;
			police.firePoint = Make(name + "FirePoint", officer);
			police.muzzelPoint = Make(name + "MuzzlePoint", officer);
			police.policeHealthBackground = Make(name + "HealthBackground", officer);
			police.policeHealthSprite = Make(name + "HealthBar", police.policeHealthBackground);
			police.maxHealth = 100f;
			police.currentBulletImpact = 10f;
			police.fire_Sound = new AudioClip { name = "PoliceFire" };
			police.death_Sound = new AudioClip { name = "PoliceDeath" };
			return police;
		}
		// The walking officer starts at (0, 0, 60) and follows waypoints at z = 60 and z = 80.
		// With the player moved to z = 45, that officer is 15 away.
		hoMove path = Officer("WalkingPoliceMan", PoliceMan.PoliceType.walking, 0f).gameObject.AddComponent<hoMove>();
		path.waypoints = new[] { At(Make("WalkPoint1"), 0f, 60f).transform, At(Make("WalkPoint2"), 0f, 80f).transform };
		Officer("IdlePoliceMan", PoliceMan.PoliceType.idle, 10f);

		// The player's car, with police cars that chase it or patrol.
		GameObject car = At(Make("PlayerCar", null, false), 200f, 0f);
		car.AddComponent<BoxCollider>();
		PlayerVehicle vehicle = car.AddComponent<PlayerVehicle>();
		vehicle.gamePlayScript = game;
		vehicle.gameOverScript = end;
		vehicle.MaxPoliceCar_Hit_Text = Add<Text>("MaxHitsText", carUI);
		vehicle.CurrentPolice_Hit_Text = Add<Text>("HitsText", carUI);
		vehicle.carHealthText = Add<Text>("CarHealthText", carUI);
		vehicle.demageSprite = Add<Image>("CarDamage", carUI);
		vehicle.finalDemage_Image = Add<Image>("CarWrecked", carUI);
		vehicle.policeBusted_Image = Add<Image>("BustedBar", carUI);
		// Both the busted bar and the escape bar start empty.
		vehicle.policeBusted_Image.fillAmount = 0f;
		vehicle.policeEscape_Image = Add<Image>("EscapeBar", carUI);
		vehicle.policeEscape_Image.fillAmount = 0f;
		vehicle.policeEscapeTimer = Make("PoliceEscapeTimer", carUI, false);
		vehicle.vechicleCurrentCamera = Add<Camera>("CarCamera", car);
		vehicle.vechicleCurrentCamera.gameObject.AddComponent<AudioListener>();
		vehicle.vehicleDestroyCamera = Add<Camera>("CarDestroyCamera", car);
		// The wreck camera and its listener start off, so only one AudioListener is enabled.
		vehicle.vehicleDestroyCamera.enabled = false;
		vehicle.vehicleDestroyCamera.gameObject.AddComponent<AudioListener>().enabled = false;
		vehicle.arrowToLookAtTarget = Make("Arrow", car, false);
		vehicle.targetForArrow = At(Make("Garage"), 200f, 300f).transform;
		vehicle.bus2ndTargetforArrow = At(Make("BusStop"), 400f, 300f).transform;
		vehicle.area2 = Make("Area2", null, false);

		// The chasing car starts 50 ahead of the player car, and its NavMeshAgent drives straight
		// toward whatever destination it is given.
		PoliceCarChase chaser = At(Make("ChasingPoliceCar"), 200f, 50f).AddComponent<PoliceCarChase>();
		chaser.gameObject.AddComponent<NavMeshAgent>();
		chaser.carToTarget = car.transform;
		chaser.policeCar_Chezing_Speed = 10f;
		// The "policecar" tag goes on the body child that holds the collider, while the car object
		// itself stays Untagged.
		Add<BoxCollider>("ChasingPoliceCarBody", chaser.gameObject).tag = "policecar";
		Add<TireRotation>("Tyre", chaser.gameObject);

		// Patrol cars drive between two points; the hitting levels ram them.
		vehicle.policeVehicles = new GameObject[6];
		vehicle.policeVehicles[0] = chaser.gameObject;
		for (int i = 1; i <= 5; i++)
		{
			// Patrol car i runs along x = 300 + 20i, so car 1 is at x = 320 and car 5 at x = 400.
			// It starts at its B point (x, 0) and its A point lies 40 further along z.
			float x = 300f + i * 20f;
			PoliceCarMovement patrol = At(Make("PatrolPoliceCar" + i), x, 0f).AddComponent<PoliceCarMovement>();
			patrol.gameObject.AddComponent<NavMeshAgent>();
			patrol.carToTarget = At(Make("PatrolPointA" + i), x, 40f).transform;
			patrol.car2ndTarget = At(Make("PatrolPointB" + i), x, 0f).transform;
			patrol.Total_Health = 4;
			patrol.HealthBar_Parent = Make("PatrolHealthBackground" + i, patrol.gameObject);
			patrol.HealthBar_Child = Make("PatrolHealthBar" + i, patrol.HealthBar_Parent);
			// Each patrol car's explosion sits on an inactive child.
			patrol.explosion = Add<ParticleSystem>("Explosion" + i, patrol.gameObject, false);
			Add<BoxCollider>("PatrolPoliceCarBody" + i, patrol.gameObject).tag = "policecar";
			vehicle.policeVehicles[i] = patrol.gameObject;
		}

		// Level 3 starts in the car, the others on foot; the second controller starts off.
		GameObject player2 = Make("TPS_Player2");
		GameObject tpsUI2 = Make("TPS_UI2");
		game.levelObjectivesArray = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// The ten level objectives start inactive. Slot 2 gets the car and its UI, and every
			// other slot gets both on-foot controllers and their canvases.
			LevelObjectiveScript level = Add<LevelObjectiveScript>("LevelObjective" + (i + 1), null, false);
			if (i == 2)
			{
				level.playerCar = car;
				level.playerCar_UI = carUI;
			}
			else
			{
				level.TPS_Player_Controller = player;
				level.TPS_Canvas_UI = tpsUI;
				level.TPS_Player_Controller2 = player2;
				level.TPS_Canvas_UI2 = tpsUI2;
			}
			game.levelObjectivesArray[i] = level.gameObject;
		}
	}

	// A vehicle the player can take once the kill target is met; its collider starts off.
	static GameObject Dummy(string name, float x)
	{
		// Dummies stand in a row at z = -30, at x = 20, 30, 40 and 50.
		GameObject dummy = At(Make(name), x, -30f);
		dummy.AddComponent<BoxCollider>().enabled = false;
		return dummy;
	}
}
