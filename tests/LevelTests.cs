/*
 * Exercises the scripts used inside levels, each on bare game objects carrying only the components
 * that script reaches for. Tests step frames with explicit delta times and fire collision or
 * trigger messages through Host.Touch. They then check velocities, transforms, PlayerPrefs, the
 * scenes requested in Host.loads and the Kongregate lines collected in page. Box, WithBody and
 * Player are the shared builders. Player sets up the camera fade and the page handler that the
 * scoring, exit and death tests rely on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The scripts that run inside the levels.
/// </summary>
public class LevelTests : SceneTest
{
	/// <summary>
	/// A box collider at a position, on layer 0 unless given. Under the player, a box at y −1
	/// counts as ground, and moving it to y −9 puts the player in the air.
	/// </summary>
	private static GameObject Box(string name, Vector3 position, int layer = 0)
	{
		var box = new GameObject(name) { layer = layer };
		box.AddComponent<BoxCollider>();
		box.transform.position = position;
		return box;
	}

	private static T WithBody<T>(string name) where T : Component, new()
	{
		var script = Add<T>(name);
		script.gameObject.AddComponent<Rigidbody>();
		return script;
	}

	/// <summary>
	/// The player on layer 8 with its score, the main camera with its fade, and the page's handler.
	/// </summary>
	private static playerScore Player()
	{
		// The camera gets both cameraFade and Camera, so fade tests can reach it through
		// Camera.main.
		Add<cameraFade>("Main Camera").gameObject.AddComponent<Camera>();
		Add<PlayerPrefsHandler>("PlayerPrefsHandler");
		var score = Add<playerScore>("Player");
		// Layer 8 is the player's layer. The hazard test also touches a layer-8 object to cause a
		// fire death.
		score.gameObject.layer = 8;
		score.gameObject.AddComponent<CharacterController>();
		score.gameObject.AddComponent<AudioSource>();
		Host.Frame();
		return score;
	}

	[Fact]
	public void PlayerPushesWithGroundOrAirSpeedAndJumpsWhileHeld()
	{
		var player = WithBody<playerMovementRigidbody>("Player");
		(player.horizontalGroundSpeed, player.horizontalAirSpeed) = (10, 5);
		(player.minJumpForce, player.additionalJumpForce, player.maxJumpHoldTime) = (100, 50, 0.25f);
		var body = player.rigidbody;
		var ground = Box("Ground", new Vector3(0, -1, 0));
		// One idle frame runs on the ground before input starts.
		Host.Frame(0.1f);
		Host.SetAxis("Horizontal", 1);
		Host.Frame(0.1f);
		// The ground speed of 10 times axis 1 times 0.1 seconds gives 1.
		Assert.Equal(1, body.velocity.x, 3);

		ground.transform.position = new Vector3(0, -9, 0);
		Host.SetAxis("Horizontal", 0);
		Host.Frame(0.1f);
		Host.SetAxis("Horizontal", -1);
		Host.Frame(0.1f);
		// The x velocity of 1 carries through the idle frame. Pushing at −1 in the air at speed 5
		// for 0.1 seconds takes off 0.5, leaving 0.5.
		Assert.Equal(0.5f, body.velocity.x, 3);

		ground.transform.position = new Vector3(0, -1, 0);
		Host.SetAxis("Horizontal", 0);
		Host.Frame(0.1f);
		Host.SetAxis("Jump", 1);
		Host.Frame(0.1f);
		// The minimum jump force of 100 over 0.1 seconds gives 10.
		Assert.Equal(10, body.velocity.y, 3);
		ground.transform.position = new Vector3(0, -9, 0);
		Host.Frames(10, 0.1f);
		// No second full force in the frame before the ray clears, then three held steps.
		Assert.Equal(11.5f, body.velocity.y, 3);

		// Landing with jump still held jumps again.
		ground.transform.position = new Vector3(0, -1, 0);
		Host.Frames(2, 0.1f);
		// The 1.5 from the three held steps is 0.5 each. Landing adds another full 10, giving
		// 21.5.
		Assert.Equal(21.5f, body.velocity.y, 3);
	}

	[Fact]
	public void LevelExitSubmitsTheTimeUnlocksTheNextLevelAndLoadsTheMenu()
	{
		// The scene is reset as level 3, the number the exit uses in its Level3Time key.
		Host.Reset(3);
		PlayerPrefs.SetFloat("Level3Time", 100);
		var score = Player();
		Host.Frames(2, 0.5f);
		Host.Touch(score.gameObject, Box("LevelExit", new Vector3(5, 0, 0)), "OnTriggerEnter");
		Assert.Contains("kongregate.stats.submit(\"Level3Time\", 1020)", page.ToString());
		Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
		// The run's time beats the stored 100, so it replaces it.
		Assert.Equal(score.currentLevelTime, PlayerPrefs.GetFloat("Level3Time"));
		Host.Frames(3, 0.5f);
		// No load happens yet; the menu load comes on the fourth half-second frame after touching
		// the exit.
		Assert.Empty(Host.loads);
		Host.Frame(0.5f);
		Assert.Equal(new object[] { "LevelMenu" }, Host.loads);
	}

	[Fact]
	public void LastLevelCompletesTheGameAndKeepsProgressAndTheBetterTime()
	{
		Host.Reset(25);
		PlayerPrefs.SetInt("currentLevel", 26);
		PlayerPrefs.SetFloat("Level25Time", 0.01f);
		Host.Touch(Player().gameObject, Box("LevelExit", new Vector3(5, 0, 0)), "OnTriggerEnter");
		// Level 25 is the last, so currentLevel stays at 26 instead of moving on.
		Assert.Equal(26, PlayerPrefs.GetInt("currentLevel"));
		// The stored 0.01 is better than this run, so it is kept.
		Assert.Equal(0.01f, PlayerPrefs.GetFloat("Level25Time"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameCompleted"));
		Assert.Contains("kongregate.stats.submit(\"GameCompleted\", 1)", page.ToString());
	}

	[Fact]
	public void ResetReloadsTheLevelAndEscapeGoesToTheMenuAfterTheFade()
	{
		Host.Reset(5);
		Player();
		Host.SetAxis("Reset", 1);
		// Holding the Reset axis for one frame and then releasing it starts the fade, which is
		// halfway after one second.
		Host.Frame(1);
		Host.SetAxis("Reset", 0);
		Host.Frame(1);
		Assert.Equal(0.5f, ((cameraFade)Camera.main.GetComponent(typeof(cameraFade))).alpha);
		Host.Frame(1);
		// The reload asks for the current level's index, 5.
		Assert.Equal(new object[] { 5 }, Host.loads);

		Host.Reset(5);
		Player();
		Host.HoldKey(KeyCode.Escape, true);
		Host.Frame(1);
		Host.HoldKey(KeyCode.Escape, false);
		Host.Frames(2, 1);
		Assert.Equal(new object[] { "LevelMenu" }, Host.loads);
	}

	[Fact]
	public void HitsKillThePlayerTakeTheKeyDropFragileCubesAndMakeNoise()
	{
		var score = Player();
		score.fallDust = Host.Prefab("fallDust").transform;
		// Touching the key opens the door and removes the key.
		Host.Touch(score.gameObject, new GameObject("DoorCubeKey"), "OnControllerColliderHit");
		var fragile = new GameObject("FragileCube").AddComponent<Rigidbody>();
		fragile.isKinematic = true;
		// A kinematic fragile cube is released to fall.
		Host.Touch(score.gameObject, fragile.gameObject, "OnControllerColliderHit");
		var metal = new GameObject("Metal") { layer = 17 };
		var controller = (CharacterController)score.GetComponent(typeof(CharacterController));
		controller.velocity = new Vector3(1, 0, 0);
		// Hitting metal (layer 17) at speed 1 makes no sound and no dust, but speed 2 does both.
		Host.Touch(score.gameObject, metal, "OnControllerColliderHit");
		Assert.False(score.audio.isPlaying);
		Assert.Null(GameObject.Find("fallDust"));
		controller.velocity = new Vector3(2, 0, 0);
		Host.Touch(score.gameObject, metal, "OnControllerColliderHit");
		// Destroyed objects are only gone after a frame, so the checks come after this step.
		Host.Frame();
		Assert.True(score.doorOpen);
		Assert.Null(GameObject.Find("DoorCubeKey"));
		Assert.False(fragile.isKinematic);
		Assert.True(fragile.velocity.y < 0);
		Assert.True(score.audio.isPlaying);
		Assert.NotNull(GameObject.Find("fallDust"));

		foreach (var (layer, death) in new[] { (8, "playerFireDeath"), (12, "playerEnemyDeath") })
		{
			score = Player();
			score.playerFireDeath = Host.Prefab("playerFireDeath").transform;
			score.playerEnemyDeath = Host.Prefab("playerEnemyDeath").transform;
			// Layer 8 causes a fire death and layer 12 an enemy death. Each removes the player and
			// spawns the matching prefab.
			Host.Touch(score.gameObject, new GameObject("Hazard") { layer = layer }, "OnControllerColliderHit");
			Host.Frame();
			Assert.True(score == null);
			Assert.NotNull(GameObject.Find(death));
		}
	}

	[Fact]
	public void DeathFadesAtFourSecondsAndReloadsTheLevelAtSix()
	{
		Host.Reset(7);
		var fade = Add<cameraFade>("Main Camera");
		fade.gameObject.AddComponent<Camera>();
		Add<playerDie>("playerFireDeath");
		// After 8 half-second frames, four seconds, the fade has not started.
		Host.Frames(8, 0.5f);
		Assert.Equal(0, fade.alpha);
		Host.Frames(4, 0.5f);
		Assert.True(fade.alpha > 0);
		Assert.Empty(Host.loads);
		Host.Frame(0.5f);
		// The reload comes on the 13th frame, the first after six seconds, and uses level index 7.
		Assert.Equal(new object[] { 7 }, Host.loads);
	}

	[Fact]
	public void EnemyPatrolsBetweenObstaclesAndOnTouchTakesTimeOffThePlayer()
	{
		var score = Player();
		var walker = Add<enemy>("Enemy");
		// Mask 1 covers layer 0, so the enemy's rays see the walls made by Box.
		walker.rayMask = 1;
		walker.timeReduction = 4;
		walker.deathObject = Host.Prefab("enemyDeath").transform;
		Box("WallLeft", new Vector3(-3, 0, 0));
		Box("WallRight", new Vector3(3, 0, 0));
		Host.Frames(10, 0.1f);
		Assert.True(walker.movingRight);
		Host.Frames(20, 0.1f);
		// After three seconds it has reached the right wall at x 3 and turned back.
		Assert.True(walker.movingLeft);

		score.currentLevelTime = 10;
		Host.Touch(walker.gameObject, score.gameObject, "OnCollisionEnter");
		// The time reduction of 4 takes the player's 10 down to 6.
		Assert.Equal(6, score.currentLevelTime);
		Assert.Contains("kongregate.stats.submit(\"EnemiesKilled\", 1)", page.ToString());
		Host.Frame();
		Assert.True(walker == null);
		Assert.NotNull(GameObject.Find("enemyDeath"));
	}

	[Fact]
	public void PlatformPatrolsBetweenObstaclesAndBreaksUnderThePlayer()
	{
		var platform = Add<movingPlatform>("Platform");
		platform.rayMask = 1;
		Box("WallLeft", new Vector3(-3, 0, 0));
		Host.Frames(10, 0.1f);
		Assert.True(platform.movingRight);
		// A non-player object on layer 0 does not break the platform.
		Host.Touch(platform.gameObject, new GameObject("Crate"), "OnCollisionEnter");
		Host.Frame();
		Assert.False(platform == null);
		Host.Touch(platform.gameObject, new GameObject("Player") { layer = 8 }, "OnCollisionEnter");
		Host.Frame();
		Assert.True(platform == null);
	}

	/// <summary>
	/// Water with its velocity set along x.
	/// </summary>
	private static waterBlock Water(float speed)
	{
		var water = WithBody<waterBlock>("Water");
		water.rigidbody.velocity = new Vector3(speed, 0, 0);
		return water;
	}

	private static waterSoundHandler SoundHandler()
	{
		var handler = Add<waterSoundHandler>("WaterSoundHandler");
		handler.gameObject.AddComponent<AudioSource>();
		return handler;
	}

	[Fact]
	public void FireBurnsOutInWaterAndWaterDriesOnFire()
	{
		Add<PlayerPrefsHandler>("PlayerPrefsHandler");
		SoundHandler();
		var fire = Add<FireBlock>("FireBlock");
		fire.dieObject = Host.Prefab("Steam").transform;
		fire.totalHealth = 4;
		var water = Water(0);
		water.waterHealth = 2;
		water.gameObject.layer = 9;
		Host.Frame();
		// Water at rest is nudged into motion.
		Assert.True(water.rigidbody.velocity.magnitude > 0);

		Host.Touch(fire.gameObject, water.gameObject, "OnCollisionEnter");
		// Each contact message takes one health. After Enter and two Stays, the fire has taken 3
		// of its 4. The water has taken 1 of its 2 from its single Enter.
		for (int i = 0; i < 2; i++) Host.Touch(fire.gameObject, water.gameObject, "OnCollisionStay");
		Host.Touch(water.gameObject, fire.gameObject, "OnCollisionEnter");
		Host.Frame();
		Assert.False(fire == null);
		Assert.False(water == null);
		// The fire's fourth hit and the water's second use up both.
		Host.Touch(fire.gameObject, water.gameObject, "OnCollisionStay");
		Host.Touch(water.gameObject, fire.gameObject, "OnCollisionEnter");
		Host.Frame();
		Assert.True(fire == null);
		Assert.True(water == null);
		Assert.NotNull(GameObject.Find("Steam"));
		Assert.Contains("kongregate.stats.submit(\"FiresExtinguished\", 1)", page.ToString());

		var fast = Water(3);
		Host.Frame();
		// Water already moving at 3 is left as it is.
		Assert.Equal(new Vector3(3, 0, 0), fast.rigidbody.velocity);
	}

	[Fact]
	public void WaterSoundFollowsTheAverageSpeedOfTheWaterBlocks()
	{
		var handler = SoundHandler();
		// Kinematic blocks keep their set speeds of 0.5 and 1.5.
		foreach (var speed in new[] { 0.5f, 1.5f }) Water(speed).rigidbody.isKinematic = true;
		Host.Frames(2);
		// Their average speed of 1 gives a volume of 0.5.
		Assert.Equal(0.5f, handler.audio.volume);
	}

	[Fact]
	public void BallIsPushedAwayFromANearbyPlayerAndSmashesItsDoor()
	{
		new GameObject("Player");
		var ball = WithBody<ballPhysics>("BallPhysics");
		(ball.maxPushDistance, ball.maxPushForce) = (2, 10);
		ball.transform.position = new Vector3(1, 0, 0);
		Host.Frame(0.1f);
		// At distance 1, within the push distance of 2, one 0.1-second frame pushes the ball away
		// from the player at the origin.
		Assert.Equal(new Vector3(1, 0, 0), ball.rigidbody.velocity);
		ball.transform.position = new Vector3(0, -3, 0);
		Host.Frame(0.1f);
		// At distance 3, beyond the push distance, the velocity stays unchanged.
		Assert.Equal(new Vector3(1, 0, 0), ball.rigidbody.velocity);

		Add<PlayerPrefsHandler>("PlayerPrefsHandler");
		var door = Add<BallLockDoor>("BallLockDoor");
		door.deathObject = Host.Prefab("Rubble").transform;
		Host.Frame();
		// A touch from anything other than the ball leaves the door standing.
		Host.Touch(door.gameObject, new GameObject("Player"), "OnCollisionStay");
		Host.Frame();
		Assert.False(door == null);
		Host.Touch(door.gameObject, ball.gameObject, "OnCollisionStay");
		Host.Frame();
		Assert.True(door == null);
		Assert.NotNull(GameObject.Find("Rubble"));
		Assert.Contains("kongregate.stats.submit(\"BlueDoorsSmashed\", 1)", page.ToString());
	}

	[Fact]
	public void DoorOpensOnClickOnlyWithTheKey()
	{
		var score = Player();
		var door = Add<doorCube>("Door");
		door.gameObject.AddComponent<Renderer>();
		door.gameObject.AddComponent<AudioSource>();
		door.deathObject = Host.Prefab("OpenDoor").transform;
		Host.Point(door.gameObject);
		// Without the key, a click only plays the door's sound.
		Host.Click();
		Host.Frame();
		Assert.True(door.audio.isPlaying);
		Assert.False(door == null);

		score.doorOpen = true;
		Host.Click();
		Host.Frame();
		Assert.True(door == null);
		Assert.NotNull(GameObject.Find("OpenDoor"));
		Assert.Contains("kongregate.stats.submit(\"DoorsOpened\", 1)", page.ToString());
	}

	[Fact]
	public void BrickPopsIntoPiecesThatVanishAfterTheirDelay()
	{
		Add<PlayerPrefsHandler>("PlayerPrefsHandler");
		var brick = Add<cube>("Brick");
		brick.gameObject.AddComponent<Renderer>();
		brick.cubeSelectable = true;
		var pieces = Host.Prefab("Pieces");
		pieces.AddComponent<Rigidbody>();
		pieces.AddComponent<cubeParticleScript>().dieObject = Host.Prefab("Dust").transform;
		brick.dieObject = pieces.transform;
		// The timed object is set to go after one second.
		Add<destroyOnTimer>("Timed").timeToDestroy = 1;
		Host.Frame(0.5f);
		Host.Point(brick.gameObject);
		Host.Click();
		// The click happens at one second, and the brick is gone after this frame.
		Host.Frame(0.5f);
		Assert.True(brick == null);
		Assert.Contains("kongregate.stats.submit(\"BricksPopped\", 1)", page.ToString());
		var piece = GameObject.Find("Pieces");
		Host.Frames(2, 0.5f);
		Assert.True(piece.rigidbody.velocity.magnitude > 0);
		Assert.False(piece == null);
		// By two seconds the timer object is gone, and the pieces are still moving.
		Assert.Null(GameObject.Find("Timed"));
		Assert.Null(GameObject.Find("Dust"));
		Host.Frames(3, 0.5f);
		Assert.True(piece == null);
		// By three and a half seconds the pieces are gone and have left their dust.
		Assert.NotNull(GameObject.Find("Dust"));
	}

	[Fact]
	public void LauncherLaunchesCubesWithinItsRanges()
	{
		var launcher = Add<cubeLauncher>("Launcher");
		launcher.cube = Host.Prefab("Cube").AddComponent<Rigidbody>();
		Host.Frames(10, 1);
		var cube = GameObject.Find("Cube").rigidbody;
		// The cube is launched straight along z at 25 to 50, with matching random x and z scale
		// and a random rotation.
		Assert.InRange(cube.velocity.z, 25, 50);
		Assert.Equal((0f, 0f), (cube.velocity.x, cube.velocity.y));
		Assert.InRange(cube.transform.localScale.x, 0.5f, 10);
		Assert.Equal(cube.transform.localScale.x, cube.transform.localScale.z);
		Assert.NotEqual(Quaternion.identity, cube.rotation);
	}

	[Fact]
	public void CarBuildsTorqueOnTheBackWheelsAndSteersTheFrontOnes()
	{
		var driven = Add<car>("Car");
		var wheels = new[] { "FrontLeft", "FrontRight", "BackLeft", "BackRight" }.Select(n => new GameObject(n).transform).ToArray();
		(driven.wheelFrontLeft, driven.wheelFrontRight, driven.wheelBackLeft, driven.wheelBackRight) = (wheels[0], wheels[1], wheels[2], wheels[3]);
		var back = wheels.Skip(2).Select(w => w.gameObject.AddComponent<WheelCollider>()).ToArray();
		Host.SetAxis("Vertical", 1);
		Host.Frames(2, 0.5f);
		Host.SetAxis("Vertical", 0);
		Host.SetAxis("Horizontal", 1);
		Host.Frame(0.5f);
		// The back wheels still hold a torque of 10 after the frame in which the throttle is
		// released.
		Assert.All(back, wheel => Assert.Equal(10, wheel.motorTorque));
		// The front wheels have no WheelCollider and are steered through their transforms, turning
		// toward +x.
		Assert.All(wheels.Take(2), wheel => Assert.True(wheel.forward.x > 0));
	}

	[Fact]
	public void PresentationHelpers()
	{
		var camera = Add<Camera>("Main Camera").transform;
		camera.position = new Vector3(1, 2, -10);
		var metal = Add<metalCube>("Metal");
		metal.gameObject.AddComponent<Renderer>();
		(metal.material1, metal.material2, metal.material3) = (new Material(), new Material(), new Material());
		var spinner = Add<randomRotate>("Spinner");
		var text = Add<colorText>("Text");
		text.gameObject.AddComponent<Renderer>();
		var time = Add<timeText>("Time");
		var pinned = Add<fixZAxis>("Pinned");
		pinned.transform.position = new Vector3(4, 5, 6);
		var target = new GameObject("Target").transform;
		target.position = new Vector3(10, 0, 3);
		var follower = Add<followObject>("Follower");
		follower.n = target;
		var follow = camera.gameObject.AddComponent<cameraFollow>();
		follow.followObject = target;
		var sounds = WithBody<playerSounds>("Body");
		sounds.gameObject.AddComponent<AudioSource>();
		Host.Frames(2);

		Assert.Contains(metal.renderer.material, new[] { metal.material1, metal.material2, metal.material3 });
		Assert.NotEqual(Quaternion.identity, spinner.transform.rotation);
		Assert.Equal(new Color(0.196f, 0.803f, 0.196f, 1), text.renderer.material.color);
		// The text sits 8 units in front of the camera on z.
		Assert.Equal(camera.position + new Vector3(0, 0, 8), time.transform.position);
		// fixZAxis zeroes only z.
		Assert.Equal(new Vector3(4, 5, 0), pinned.transform.position);
		Assert.Equal(target.position, follower.transform.position);
		// From (1, 2) the camera closes 0.85 of the way to the target each frame.
		Assert.Equal(9.7975f, camera.position.x, 3);
		// x moves 1 → 8.65 → 9.7975 and y moves 2 → 0.3 → 0.045, while z keeps −10.
		Assert.Equal(0.045f, camera.position.y, 3);
		Assert.Equal(-10, camera.position.z);

		sounds.rigidbody.velocity = new Vector3(2, 0, 0);
		Host.Touch(sounds.gameObject, target.gameObject, "OnCollisionEnter");
		// A collision at speed 2 is too slow for a sound, but speed 3 plays one.
		Assert.False(sounds.audio.isPlaying);
		sounds.rigidbody.velocity = new Vector3(3, 0, 0);
		Host.Touch(sounds.gameObject, target.gameObject, "OnCollisionEnter");
		Assert.True(sounds.audio.isPlaying);
	}
}
