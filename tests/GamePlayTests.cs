/*
 * Loads the GamePlay scene at chosen levels and checks what the game does as time passes: the
 * mission text and HUD at start, the clock, pause and restart, damage to the player and the car,
 * police officers and police cars, getting busted or escaping, the crosshair colour and the tyres.
 * Each test calls GameTest.Load, moves time on with Engine.Frame or Engine.Run, and reads the
 * scene back by object name through Find, Get, Text and Shows. GameTest's constructor resets the
 * shared static state (GameConstants, PlayerPrefs, the MoPubAds lists) before each test, so counts
 * such as Assert.Single(MoPubAds.shown) start from empty.
 */
using Opsive.ThirdPersonController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Playing a level.
/// </summary>
public class GamePlayTests : GameTest
{
	/// <summary>
	/// Each accessor looks its object up again on every use, so after a restart or scene load it
	/// returns the new scene's component and not one from before.
	/// </summary>
	static GamePlayScript Game => Get<GamePlayScript>("GamePlay");
	static PlayerVehicle Car => Get<PlayerVehicle>("PlayerCar");
	static Player PlayerScript => Get<Player>("Player");

	/// <summary>
	/// The objective dialog slides along local x; this reads that position.
	/// </summary>
	static float X(string name) => Find(name).transform.localPosition.x;

	/// <summary>
	/// Sends the car the same message a physical contact would, carrying the other object; the car
	/// test shows a "road"-tagged object costs no life while an untagged one does.
	/// </summary>
	static void Collide(GameObject with)
	{
		Find("PlayerCar").SendMessage("OnCollisionEnter", new Collision(with));
	}

	[Fact]
	public void LevelStartShowsTheMissionAndPlacesThePlayer()
	{
		// Set before loading so the HUD shows this saved balance instead of a default one.
		PlayerPrefs.SetInt("pricemoney", 700);
		// Level 2 picks LevelObjective2 and SpawnPoint2, and it starts the player on foot.
		Load("GamePlay", 2);
		Engine.Frame();

		Assert.Equal("MISSION", Text("ObjectiveTitle"));
		Assert.Equal("Find a Public Bus Standing beside of the road and Highjack it", Text("ObjectiveText"));
		Assert.True(Shows("LevelObjective2"));
		Assert.False(Shows("LevelObjective1"));
		Assert.True(Shows("Player"));
		Assert.True(Shows("TPS_UI"));
		Assert.False(Shows("TPS_Player2"));
		Assert.False(Shows("PlayerCar"));
		Assert.Equal(Find("SpawnPoint2").transform.position, Find("Player").transform.position);
		Assert.Equal("700", Text("BalanceText"));
		Assert.Equal("5:00", Text("TimeText"));
		Assert.Equal("Assault_Sprite", Get<Image>("WeaponIcon").sprite.name);
		Assert.False(MoPubAds.bannerShowing);
		Assert.Contains(MoPubAds._interstitialOnSelectionId, MoPubAds.loaded);
		// The dialog is still at x 0 after one second and at 700 by four and a half seconds, so it
		// slides away without a button press.
		Engine.Run(1f);
		Assert.Equal(0f, X("ObjectiveDialog"));
		Engine.Run(3.5f);
		Assert.Equal(700f, X("ObjectiveDialog"));
	}

	[Fact]
	public void LevelThreeStartsInTheCarAndLevelsThreeAndTenHaveShorterClocks()
	{
		// Level 3 starts in the car with the escape timer, and its clock is 2:30 instead of the
		// 5:00 of levels 1, 2 and 4.
		Load("GamePlay", 3);
		Engine.Frame();
		Assert.Equal("2:30", Text("TimeText"));
		Assert.True(Shows("PlayerCar"));
		Assert.True(Shows("PlayerCar_UI"));
		Assert.False(Shows("Player"));
		Assert.True(Shows("PoliceEscapeTimer"));

		// Load already runs one frame, so level 10's 2:00 is on screen without another Frame.
		Load("GamePlay", 10);
		Assert.Equal("2:00", Text("TimeText"));
	}

	[Fact]
	public void NextObjectivesShowTheLevelsTexts()
	{
		Load("GamePlay", 4);
		Game.Show_2nd_Objective();
		Assert.Equal("NEXT MISSION", Text("ObjectiveTitle"));
		Assert.Equal("Go Near Police Barrier", Text("ObjectiveText"));
		Game.Show_3rd_Objective();
		Assert.Equal("Kill 5 Police man and get A Police Car", Text("ObjectiveText"));
		Game.Show_4td_Objective();
		Assert.Equal("Now go and reached into the Garage", Text("ObjectiveText"));
	}

	[Fact]
	public void WeaponSwitchTogglesTheRifleIcon()
	{
		Load("GamePlay");
		// Two calls bring the icon back: Assault, then Sniper, then Assault.
		Game.ChangeWeapon_Sprite();
		Assert.Equal("Sniper_Sprite", Get<Image>("WeaponIcon").sprite.name);
		Game.ChangeWeapon_Sprite();
		Assert.Equal("Assault_Sprite", Get<Image>("WeaponIcon").sprite.name);
	}

	[Fact]
	public void PauseFreezesTheClockUntilResume()
	{
		Load("GamePlay");
		// While paused the clock stays at 5:00 through three seconds of frames; one second after
		// Resume it reads 4:59.
		Game.Pause_Button_OnClick();
		Engine.Run(3f);

		Assert.True(Shows("PauseDialog"));
		Assert.True(GameConstants.isGamePause);
		Assert.Equal("5:00", Text("TimeText"));
		Game.Resume_Button_OnClick();
		Engine.Run(1f);
		Assert.False(Shows("PauseDialog"));
		Assert.Equal("4:59", Text("TimeText"));
	}

	[Fact]
	public void PauseRestartReloadsTheLevelClearedAndHomeOpensTheMainMenu()
	{
		Load("GamePlay", 4);
		// Every failure flag is set first, so the asserts after Restart show that each one is
		// cleared and that the time scale is back to 1.
		GameConstants.isPlayerKilled = GameConstants.isLevelTimeUp = GameConstants.isVehicelDemage = GameConstants.isCarBusted = GameConstants.isGameOver = true;
		Game.Pause_Button_OnClick();
		Game.Restart_Button_OnClick();
		Engine.Frame();

		Assert.Equal(1f, Time.timeScale);
		Assert.False(GameConstants.isPlayerKilled || GameConstants.isLevelTimeUp || GameConstants.isVehicelDemage || GameConstants.isCarBusted || GameConstants.isGameOver);
		Assert.True(Shows("LevelObjective4"));
		Assert.Equal("5:00", Text("TimeText"));

		// Home opens the main menu even after a mission's Next asked for level selection.
		GameConstants.goToHome = false;
		Game.Pause_Button_OnClick();
		Game.Home_Button_OnClick();
		Engine.Frame();
		// The main menu loads and shows MM_UI even though goToHome was false.
		Assert.Equal("MainMenu", Engine.loadedScene);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shows("MM_UI"));
	}

	[Fact]
	public void ClockCountsDownAndTimesUpOnceASecondAfterZero()
	{
		// Level 10's clock starts at 2:00. After 1 s it reads 1:59; 50 s more leave 69 s, shown as
		// 1:09; 69 s more reach 0:00. Game over comes one second after zero, and the dialog one
		// second after that.
		Load("GamePlay", 10);
		Engine.Run(1f);
		Assert.Equal("1:59", Text("TimeText"));
		Engine.Run(50f, 0.25f);
		Assert.Equal("1:09", Text("TimeText"));
		Engine.Run(69f, 0.25f);
		Assert.Equal("0:00", Text("TimeText"));
		Assert.False(GameConstants.isGameOver);

		Engine.Run(1f);
		Assert.True(GameConstants.isGameOver);
		Assert.False(Shows("GameOverDialog"));
		Engine.Run(1f);
		Assert.True(Shows("GameOverDialog"));
		Assert.Equal("TimesUp_Title", Get<Image>("DialogTitle").sprite.name);
		Engine.Run(10f, 0.25f);
		// However many frames run after game over, exactly one interstitial is shown.
		Assert.Single(MoPubAds.shown);
	}

	[Fact]
	public void PoliceBulletsWearDownThePlayerUntilHeDies()
	{
		Load("GamePlay");
		GameObject player = Find("Player");
		// Standing at z 50 draws police fire; the loop waits up to 600 frames for the first bullet
		// clone.
		player.transform.position = new Vector3(0f, 0f, 50f);
		GameObject bullet = null;
		for (int frame = 0; frame < 600 && bullet == null; frame++)
		{
			Engine.Frame();
			bullet = Find("PoliceBullet(Clone)");
		}
		player.transform.position = new Vector3(0f, 0f, -100f);
		// The bullet's trigger handler gets the player's collider directly, so exactly one hit is
		// applied.
		bullet.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Engine.Frame();

		Image health = Get<Image>("HealthBar");
		// One bullet takes the bar from full to 0.99, makes the blood overlay visible and destroys
		// the bullet.
		Assert.Equal(0.99f, health.fillAmount, 4);
		Assert.True(Get<Image>("BloodDamage").color.a > 0f);
		Assert.DoesNotContain(bullet, Engine.Objects);

		// Damage goes on until the bar is empty, which kills the player.
		while (health.fillAmount > 0f)
			PlayerScript.Demage(10f);
		Engine.Frame();
		// On death, IK and inventory turn off, the ragdoll turns on, the death clip plays and the
		// death camera replaces the player camera.
		Assert.False(Get<CharacterIK>("PlayerBody").enabled);
		Assert.False(Get<Inventory>("PlayerBody").enabled);
		Assert.True(Get<CharacterRagdoll>("PlayerBody").enabled);
		Assert.Equal("PlayerDeath", Get<AudioSource>("Player").clip.name);
		Assert.True(Get<AudioSource>("Player").isPlaying);
		Assert.False(Shows("PlayerCamera"));
		Assert.True(Shows("PlayerDeathCamera"));
		// Blood spreads 1.5 s after death; the dialog is still hidden then and shows within 2 s
		// more.
		Engine.Run(1.5f);
		Assert.True(Shows("BloodSpread"));
		Assert.True(Get<Animation>("BloodSpread").isPlaying);
		Assert.False(Shows("GameOverDialog"));
		Engine.Run(2f);
		Assert.True(Shows("GameOverDialog"));
		Assert.Equal("GameOver_Title", Get<Image>("DialogTitle").sprite.name);
	}

	[Fact]
	public void OfficersWalkThenStopFaceAndFireAndAreKilled()
	{
		// Level 4 has one officer walking toward +z and one standing still at (10, 0, 60).
		Load("GamePlay", 4);
		Transform walker = Find("WalkingPoliceMan").transform;
		Transform idle = Find("IdlePoliceMan").transform;
		Vector3 start = walker.position;
		Engine.Run(1f);
		Assert.True(walker.position.z > start.z);
		Assert.True(Get<Animator>("WalkingPoliceMan").GetBool("isWalking"));

		// A player 5 to the right and 10 behind stops the walker. Facing an offset of (5, -10) in
		// x and z means a yaw of about 153 degrees, which is why the assert takes 90 to 180.
		Find("Player").transform.position = walker.position + new Vector3(5f, 0f, -10f);
		Engine.Frame();
		Vector3 stopped = walker.position;
		Engine.Run(2f);
		Assert.Equal(stopped, walker.position);
		Assert.Equal(new Vector3(10f, 0f, 60f), idle.position);
		Assert.True(Get<Animator>("WalkingPoliceMan").GetBool("isFiring"));
		Assert.True(Get<Animator>("IdlePoliceMan").GetBool("isFiring"));
		Assert.True(walker.eulerAngles.y > 90f && walker.eulerAngles.y < 180f);
		GameObject bullet = Find("PoliceBullet(Clone)");
		// The bullet flies toward the player behind the officer, so its z velocity is negative,
		// and at level 4 each bullet carries an impact of 10.
		Assert.True(bullet.GetComponent<Rigidbody>().velocity.z < 0f);
		Assert.Equal(10f, bullet.GetComponent<ProjectileBullet>().policeBulletImpact);

		// Each 20 damage takes 0.2 off the bar's x scale (1 to 0.8, then 0.6).
		Find("WalkingPoliceMan").SendMessage("DoDemage", 20f);
		Assert.Equal(0.8f, Find("WalkingPoliceManHealthBar").transform.localScale.x, 4);
		Find("WalkingPoliceMan").SendMessage("DoDemage", 20f);
		Assert.Equal(0.6f, Find("WalkingPoliceManHealthBar").transform.localScale.x, 4);
		Get<PoliceMan>("WalkingPoliceMan").Enemy_Killed();
		Assert.Equal("1", Text("CurrentKills"));
		Assert.True(Get<Animator>("WalkingPoliceMan").GetBool("isDead"));
		// The dead officer stays in place for 4.9 s and is removed by 5.1 s.
		Engine.Run(4.9f);
		Assert.Equal(stopped, walker.position);
		Engine.Run(0.2f);
		Assert.Null(Find("WalkingPoliceMan"));
	}

	[Fact]
	public void KillsCountToTheTargetThenEnableTheDummyVehicles()
	{
		Load("GamePlay", 4);
		// The target of 5 kills is shown as "/5"; four kills leave the dummy vehicles' colliders
		// off.
		Assert.Equal("/5", Text("TotalKills"));
		for (int kill = 1; kill <= 4; kill++)
			PlayerScript.setKillCount();
		Assert.False(Get<BoxCollider>("DummyCar").enabled);

		// A sixth kill still shows 5, so the count stops at the target; all four dummy colliders
		// are on once it is reached.
		PlayerScript.setKillCount();
		PlayerScript.setKillCount();
		Assert.Equal("5", Text("CurrentKills"));
		foreach (string dummy in new[] { "DummyCar", "DummyCar2", "DummyBike", "DummyPoliceCar" })
			Assert.True(Get<BoxCollider>(dummy).enabled);
	}

	[Fact]
	public void CarLosesALifeAtMostOnceIn1Point5SecondsUntilWrecked()
	{
		// At level 3 the car starts with five lives, shown "X 5" with a space; later counts have
		// no space.
		Load("GamePlay", 3);
		GameObject wall = new GameObject("Wall");
		GameObject road = new GameObject("Road") { tag = "road" };
		Assert.Equal("X 5", Text("CarHealthText"));
		Collide(road);
		Assert.Equal("X 5", Text("CarHealthText"));
		// Two hits in a row cost one life, and a hit 1.4 s later costs none, because a life can be
		// lost at most once every 1.5 s.
		Collide(wall);
		Collide(wall);
		Assert.Equal("X4", Text("CarHealthText"));
		Engine.Run(1.4f);
		Collide(wall);
		Assert.Equal("X4", Text("CarHealthText"));

		// Hits 1.5 s apart each cost a life, from 3 down to 0; at zero the wreck camera and its
		// listener replace the car camera's.
		for (int life = 3; life >= 0; life--)
		{
			Engine.Run(1.5f);
			Collide(wall);
			Assert.Equal("X" + life, Text("CarHealthText"));
		}
		Assert.True(GameConstants.isVehicelDemage);
		Assert.True(Get<Camera>("CarDestroyCamera").enabled);
		Assert.True(Get<AudioListener>("CarDestroyCamera").enabled);
		Assert.False(Get<Camera>("CarCamera").enabled);
		Assert.False(Get<AudioListener>("CarCamera").enabled);
		Engine.Run(1.5f);
		Assert.True(Shows("GameOverDialog"));
		Assert.Equal("VehicleCrashed_Title", Get<Image>("DialogTitle").sprite.name);

		// A wrecked car takes no more damage and fails the mission only once.
		Engine.Run(1.5f);
		Collide(wall);
		Engine.Run(1.5f);
		Assert.Equal("X0", Text("CarHealthText"));
		Assert.Single(MoPubAds.shown);
	}

	[Fact]
	public void RammingEachPoliceCarOnceReachesTheTarget()
	{
		// Level 6 uses the Hittin vehicle type, and the car is switched on by hand.
		Load("GamePlay", 6);
		Car.vehicleType = PlayerVehicle.VehicleType.Hittin;
		Find("PlayerCar").SetActive(true);
		Engine.Frame();
		// Each police car is hit twice but counts once: it is retagged "civilian" and its health
		// bar drops to 0.75.
		for (int car = 1; car <= 4; car++)
		{
			Collide(Find("PatrolPoliceCarBody" + car));
			Collide(Find("PatrolPoliceCarBody" + car));
		}
		Assert.Equal("4", Text("HitsText"));
		Assert.Equal("civilian", Find("PatrolPoliceCarBody1").tag);
		Assert.Equal(0.75f, Find("PatrolHealthBar1").transform.localScale.x, 4);
		Assert.False(Shows("Area2"));

		// The fifth distinct hit reaches the target: the garage objective, the arrow and Area2
		// appear.
		Collide(Find("PatrolPoliceCarBody5"));
		Assert.Equal("5", Text("HitsText"));
		Assert.Equal("Go into the Garage and save Yourself", Text("ObjectiveText"));
		Assert.True(Shows("Arrow"));
		Assert.True(Shows("Area2"));
	}

	[Fact]
	public void StayingCloseToPoliceGetsTheCarBusted()
	{
		Load("GamePlay", 3);
		GameObject car = Find("PlayerCar");
		Collider police = Get<Collider>("ChasingPoliceCarBody");
		Engine.Run(1f);
		// With no police near, the escape bar starts filling from the first second.
		Assert.True(Get<Image>("EscapeBar").fillAmount > 0f);

		// The escape bar empties while police are close; the busted bar drains once they leave.
		car.SendMessage("OnTriggerStay", police);
		Engine.Frame();
		Assert.Equal(0f, Get<Image>("EscapeBar").fillAmount);
		car.SendMessage("OnTriggerExit", police);
		Engine.Run(1f);
		Assert.Equal(0f, Get<Image>("BustedBar").fillAmount);

		// 0.005 a frame fills the bar in about 200 frames.
		car.SendMessage("OnTriggerStay", police);
		Engine.Run(3f);
		Assert.False(GameConstants.isCarBusted);
		Engine.Run(0.25f);
		Assert.True(GameConstants.isCarBusted);
		Engine.Run(0.3f);
		Assert.True(Shows("GameOverDialog"));
		Assert.Equal("Busted_Title", Get<Image>("DialogTitle").sprite.name);
		// Police still close after the dialog do not bust the car again.
		Engine.Run(1f);
		// The bust fails the mission once: one ad is shown.
		Assert.Single(MoPubAds.shown);
	}

	[Fact]
	public void StayingAwayFromPoliceEscapesThem()
	{
		// Level 3 is used because its escape bar fills while no police are close.
		Load("GamePlay", 3);
		// 0.001 a frame fills the bar in about 1000 frames.
		Engine.Run(15f);
		Assert.False(GameConstants.stopChasing);
		Engine.Run(1f);

		// Once the escape bar is full, the chasing and patrol cars are hidden and the arrow leads
		// to the next objective.
		Assert.True(GameConstants.stopChasing);
		Assert.False(Shows("ChasingPoliceCar"));
		Assert.False(Shows("PatrolPoliceCar1"));
		Assert.True(Shows("Arrow"));
		Assert.Equal("Next Objective", Text("ObjectiveTitle"));
	}

	[Fact]
	public void PoliceCarsChasePatrolAndExplodeWhenRammedOut()
	{
		Load("GamePlay");
		Transform chaser = Find("ChasingPoliceCar").transform;
		Transform patrol = Find("PatrolPoliceCar1").transform;
		Engine.Run(10f);
		// After 10 s the chaser keeps exactly 10 units from the player's car.
		Assert.Equal(10f, Vector3.Distance(chaser.position, Find("PlayerCar").transform.position), 0);
		float outward = patrol.position.z;
		// The patrol car first moves out past z 30, then turns back toward lower z.
		Assert.True(outward > 30f);
		Engine.Run(3f);
		Assert.True(patrol.position.z < outward);

		// With stopChasing set, the chaser stays where it is even after the player's car moves far
		// away.
		GameConstants.stopChasing = true;
		Find("PlayerCar").transform.position = new Vector3(200f, 0f, -50f);
		Vector3 held = chaser.position;
		Engine.Run(1f);
		Assert.Equal(held, chaser.position);

		PoliceCarMovement movement = patrol.GetComponent<PoliceCarMovement>();
		// Each DoDemage takes 0.25 off the patrol bar (0.5 after two, 0 after four). At zero the
		// agent stops, the explosion plays and the car is removed within 2 s.
		movement.DoDemage();
		movement.DoDemage();
		Assert.Equal(0.5f, Find("PatrolHealthBar1").transform.localScale.x, 4);
		movement.DoDemage();
		movement.DoDemage();
		Assert.Equal(0f, Find("PatrolHealthBar1").transform.localScale.x);
		Assert.True(patrol.GetComponent<NavMeshAgent>().isStopped);
		Assert.True(Shows("Explosion1"));
		Assert.True(Get<ParticleSystem>("Explosion1").isPlaying);
		Engine.Run(2f);
		Assert.Null(Find("PatrolPoliceCar1"));
	}

	[Fact]
	public void CrosshairColourTellsWhatTheCameraSees()
	{
		Load("GamePlay");
		Image crosshair = Get<Image>("CrossHair");
		// A box collider at (0, 2, 10) is in the ray the crosshair check casts; retagging it
		// changes the colour on the next frame, and the last "police" entry checks it can turn red
		// again.
		GameObject target = new GameObject("Target");
		target.AddComponent<BoxCollider>();
		target.transform.position = new Vector3(0f, 2f, 10f);
		foreach ((string tag, Color colour) in new[] { ("police", Color.red), ("civilian", Color.blue), ("Untagged", Color.white), ("police", Color.red) })
		{
			target.tag = tag;
			Engine.Frame();
			Assert.Equal(colour, crosshair.color);
		}
		// Physics.Raycast skips inactive objects, so the ray no longer meets the target; the
		// crosshair keeps its last colour, red.
		target.SetActive(false);
		Engine.Frame();
		Assert.Equal(Color.red, crosshair.color);
	}

	[Fact]
	public void TyresTurnEveryFrame()
	{
		Load("GamePlay");
		Transform tyre = Find("Tyre").transform;
		float before = tyre.eulerAngles.x;
		Engine.Frame();
		// Each frame turns the tyre 5 degrees about x.
		Assert.Equal(before + 5f, tyre.eulerAngles.x);
	}
}
