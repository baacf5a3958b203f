/*
 * Drives the player through the scene's touch stick, and through a mouse stick built per test, by
 * feeding touches, mouse buttons and the platform to Host and advancing time with Host.Frame or
 * GameScene.RunFor. Each test reads back the player's transform, the playing clip,
 * StaticVariables.isHorseMoving and the camera follow component's target, distance and height.
 * Tests clear or replace the touches to release a stick. The base constructor resets statics,
 * prefs, input and the loaded level before this class builds the scene.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Steering the player with the touch and the mouse joysticks in the game scene.
/// </summary>
public class JoyStickTests : SceneTest
{
	/// <summary>
	/// Screen-space point the scene's stick returns to whenever it is not steering; it is compared
	/// exactly after a release, a pause or a bear attack.
	/// </summary>
	static readonly Vector3 rest = new Vector3(0.1f, 0.15f, 0);
	SmoothFollowCSharp follow;

	/// <summary>
	/// The SceneTest base constructor runs first, so the scene is built on reset statics and empty
	/// input; one frame runs before the camera's follow component is fetched for the view checks.
	/// </summary>
	public JoyStickTests()
	{
		GameScene.Build();
		Host.Frame();
		follow = GameScene.mainCamera.GetComponent<SmoothFollowCSharp>();
	}

	/// <summary>
	/// Replaces every touch with one moving touch at the given pixel point and holds it for the
	/// given time; the touch stays in Host.touches afterwards, so callers clear it to release the
	/// stick.
	/// </summary>
	static void Hold(float x, float y, float seconds)
	{
		Host.touches.Clear();
		Host.touches.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Moved });
		GameScene.RunFor(seconds);
	}

	/// <summary>
	/// The two views used here are the walking view and the side view shown after a long idle.
	/// </summary>
	void AssertView(string target, float distance, float height)
	{
		Assert.Equal(target, follow.target.gameObject.name);
		Assert.Equal(distance, follow.distance);
		Assert.Equal(height, follow.height);
	}

	[Fact]
	public void AHeldStickSteersAndItsReleaseIdles()
	{
		// A touch at (136, 116) held for one second moves the player forward and to the right and
		// turns its forward axis toward +x.
		Hold(136, 116, 1f);
		Transform player = GameScene.player.transform;
		Assert.True(player.position.z > 2f && player.position.x > 0.3f);
		Assert.True(player.TransformDirection(Vector3.forward).x > 0.3f);
		// While held, the stick sits 0.03 above its 0.15 rest height, to three decimals.
		Assert.Equal(0.15f + 0.03f, GameScene.stick.transform.position.y, 3);
		Assert.Equal("walk", GameScene.PlayingClip());
		Assert.True(StaticVariables.isHorseMoving);
		AssertView("CameraViewPoint", 267.1f, 68.5f);

		// Removing the touch releases the stick within a single frame.
		Host.touches.Clear();
		Host.Frame();
		Assert.Equal(rest, GameScene.stick.transform.position);
		Assert.Equal("idle_02", GameScene.PlayingClip());
		Assert.False(StaticVariables.isHorseMoving);
		// Idling keeps the walking view through 1.9 seconds and switches to the side view by 2.1
		// seconds.
		GameScene.RunFor(1.9f);
		AssertView("CameraViewPoint", 267.1f, 68.5f);
		GameScene.RunFor(0.2f);
		AssertView("CameraViewPointSide", 336f, 148f);

		// A short hold and release starts a new rest, which plays idle_03 instead of idle_02 and
		// still shows the walking view after 2.1 seconds.
		Hold(136, 116, 0.1f);
		Host.touches.Clear();
		GameScene.RunFor(2.1f);
		Assert.Equal("idle_03", GameScene.PlayingClip());
		AssertView("CameraViewPoint", 267.1f, 68.5f);
	}

	[Fact]
	public void TheWatchedTouchSteersOnlyInTheLeftQuarter()
	{
		// Finger 0 is far to the right and finger 1 is on the stick; with both present, the player
		// still walks forward.
		Host.touches.Add(new Touch { position = new Vector2(800, 300), fingerId = 0 });
		Host.touches.Add(new Touch { position = new Vector2(136, 116), fingerId = 1 });
		GameScene.RunFor(0.5f);
		Assert.True(GameScene.player.transform.position.z > 1f);
		Assert.Equal("walk", GameScene.PlayingClip());

		// Moving finger 1 to x 300 leaves the steering area, so within one frame the stick is back
		// at rest and the idle clip plays.
		Host.touches[1] = new Touch { position = new Vector2(300, 116), fingerId = 1 };
		Host.Frame();
		Assert.Equal(rest, GameScene.stick.transform.position);
		Assert.Equal("idle_02", GameScene.PlayingClip());
		Assert.False(StaticVariables.isHorseMoving);
	}

	[Fact]
	public void PauseAndTheBearAttackStopSteering()
	{
		// While paused, a held touch neither moves the stick nor gives the camera a target.
		StaticVariables.game_Pause = true;
		Hold(136, 116, 0.5f);
		Assert.Equal(rest, GameScene.stick.transform.position);
		Assert.Null(follow.target);

		// Unpausing first shows that the bear-attack flag alone keeps the stick at rest and the
		// player at z 0.
		StaticVariables.game_Pause = false;
		GameScene.player.GetComponent<ClickListeners>().isBearAttacking = true;
		Hold(136, 116, 0.5f);
		Assert.Equal(rest, GameScene.stick.transform.position);
		Assert.Equal(0f, GameScene.player.transform.position.z);
		Assert.False(StaticVariables.isHorseMoving);
	}

	[Fact]
	public void TheStickDistanceSetsTheClipAndBelowRestItMovesBackward()
	{
		// A touch close to the rest point selects walk_back, yet it still carries the player
		// forward a little.
		Hold(110, 110, 0.1f);
		Assert.Equal("walk_back", GameScene.PlayingClip());
		float slowZ = GameScene.player.transform.position.z;
		Assert.True(slowZ > 0);

		// With maxJoyDelta lowered to 0.1, a hold at (140, 140) plays run_fast and moves the
		// player more than 0.5 in 0.1 seconds.
		GameScene.stick.GetComponent<PlayerJoyStick>().maxJoyDelta = 0.1f;
		Hold(140, 140, 0.1f);
		Assert.Equal("run_fast", GameScene.PlayingClip());
		Assert.True(GameScene.player.transform.position.z - slowZ > 0.5f);

		// The stick is released for a frame, so the next hold starts from rest and z is read after
		// that frame.
		Host.touches.Clear();
		Host.Frame();
		float z = GameScene.player.transform.position.z;
		// A touch below the rest point moves the player back by more than 1 in half a second.
		Hold(96, 50, 0.5f);
		Assert.Equal("walk_back", GameScene.PlayingClip());
		Assert.True(GameScene.player.transform.position.z < z - 1f);
	}

	/// <summary>
	/// Builds a second stick at screen point (0.9, 0.15) with a 96-pixel texture centred on it,
	/// wires it to the player and camera, and runs one frame before returning it.
	/// </summary>
	PlayerJoyStickMouse MouseStick()
	{
		GameObject stick = new GameObject("MouseStick");
		stick.transform.position = new Vector3(0.9f, 0.15f, 0);
		stick.AddComponent<GUITexture>().pixelInset = new Rect(-48, -48, 96, 96);
		PlayerJoyStickMouse joyStick = stick.AddComponent<PlayerJoyStickMouse>();
		joyStick.player = GameScene.player.transform;
		joyStick.MainCamera = GameScene.mainCamera;
		Host.Frame();
		return joyStick;
	}

	[Fact]
	public void TheMouseStickSteersFromButtonDownToUp()
	{
		Transform stick = MouseStick().transform;
		// Mouse button 0 held at pixel (900, 140) for a second pulls the stick 0.05 from its rest
		// point and walks the player forward while turning it toward +x.
		Host.mousePosition = new Vector3(900, 140, 0);
		Host.mouseButtonsDown.Add(0);
		GameScene.RunFor(1f);
		Assert.Equal(0.05f, Vector3.Distance(stick.position, new Vector3(0.9f, 0.15f, 0)), 3);
		Assert.True(GameScene.player.transform.position.z > 0.5f);
		Assert.True(GameScene.player.transform.TransformDirection(Vector3.forward).x > 0.1f);
		Assert.Equal("walk", GameScene.PlayingClip());
		AssertView("CameraViewPoint", 267.1f, 68.5f);

		// While the jump button is pressed, the walk and slow bands leave the jump clip playing.
		GameScene.player.animation.AddClip(new AnimationClip { length = 1f }, "jump");
		StaticVariables.isJumpButtonPressed = true;
		foreach (float y in new[] { 140f, 110f })
		{
			GameScene.player.animation.Play("jump");
			Host.mousePosition = new Vector3(880, y, 0);
			Host.Frame();
			Assert.True(GameScene.player.animation.IsPlaying("jump"));
		}

		// Releasing the button returns the stick exactly to rest and plays butting_heads.
		Host.mouseButtonsUp.Add(0);
		Host.Frame();
		Assert.Equal(new Vector3(0.9f, 0.15f, 0), stick.position);
		Assert.Equal("butting_heads", GameScene.PlayingClip());
		Assert.False(StaticVariables.isHorseMoving);
	}

	[Fact]
	public void OnAndroidTheGrabbingFingerHoldsAndReleasesTheMouseStick()
	{
		// The platform is set before the stick is built and its first frame runs.
		Application.platform = RuntimePlatform.Android;
		Transform stick = MouseStick().transform;
		// An ended finger elsewhere sits alongside finger 5, which moves at the stick's pixel
		// point and steers.
		Host.touches.Add(new Touch { position = new Vector2(100, 400), fingerId = 2, phase = TouchPhase.Ended });
		Host.touches.Add(new Touch { position = new Vector2(900, 140), fingerId = 5, phase = TouchPhase.Moved });
		GameScene.RunFor(0.5f);
		Assert.True(GameScene.player.transform.position.z > 0.2f);
		Assert.NotEqual(new Vector3(0.9f, 0.15f, 0), stick.position);

		// Ending finger 5 in place releases the stick in a single frame.
		Host.touches[1] = new Touch { position = new Vector2(900, 140), fingerId = 5, phase = TouchPhase.Ended };
		Host.Frame();
		Assert.Equal(new Vector3(0.9f, 0.15f, 0), stick.position);
		Assert.Equal("butting_heads", GameScene.PlayingClip());
		Assert.False(StaticVariables.isHorseMoving);
	}
}
