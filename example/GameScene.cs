/*
 * Builds the game scene in code: it creates the objects, attaches the game's behaviours and wires
 * their public fields to one another. It keeps the objects that the example and the tests reach
 * for in static fields. Build must run before any other member. Click then sends a button the two
 * mouse messages of a tap. RunFor runs host frames until game time has moved on. PlayingClip
 * reports the player's current animation.
 */
using UnityEngine;

/// <summary>
/// Does the engine's part for the game scene: builds in code what the Unity scene would hold, with
/// the game's scripts and the stand-ins, and runs frames and clicks as the host would.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// Each name gets a one-second clip on the player's Animation. The stub Animation plays only
	/// names it holds, and PlayingClip searches only this array, so a clip missing from it is never
	/// reported.
	/// </summary>
	public static readonly string[] clips = { "roar", "butting_heads", "idle_01", "idle_02", "idle_03", "idle_eat", "surprised", "stand_pose", "walk_back", "walk", "run_fast" };
	public static GameObject player, mainCamera, stick, animal, popup, cross, controls, jumpButton, pauseButton, objectiveDialog, pauseDialog, winDialog;

	public static void Build()
	{
		// Physics.Raycast hits a box only when the box's layer bit is in the mask, so this
		// 1000×1×1000 box answers masks that have bit 8 (256) set; every other object stays on
		// layer 0.
		GameObject terrain = new GameObject("Terrain") { tag = "Terrain", layer = 8 };
		terrain.AddComponent<BoxCollider>().size = new Vector3(1000, 1, 1000);

		player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(0, 0.5f, 0);
		player.AddComponent<CharacterController>();
		player.AddComponent<ClickListeners>();
		player.AddComponent<GravityScript>().canUseGravity = true;
		Animation animation = player.AddComponent<Animation>();
		foreach (string clip in clips)
		{
			animation.AddClip(new AnimationClip { length = 1f }, clip);
		}

		// These objects are made by name and position only; no field here keeps them.
		new GameObject("CameraViewPoint").transform.position = new Vector3(0, 3, -5);
		new GameObject("CameraViewPointSide").transform.position = new Vector3(-5, 3, 0);
		mainCamera = new GameObject("Main Camera");
		mainCamera.AddComponent<SmoothFollowCSharp>();

		controls = new GameObject("Controls");
		jumpButton = new GameObject("JumpButton");
		pauseButton = new GameObject("pauseButton");
		stick = new GameObject("JoyStick");
		// HitTest on a 960×640 screen puts the inset's corner at 0.1·960−48 = 48 and 0.15·640−48 =
		// 48. The stick therefore answers touches from 48 up to 144 on both axes.
		stick.transform.position = new Vector3(0.1f, 0.15f, 0);
		stick.AddComponent<GUITexture>().pixelInset = new Rect(-48, -48, 96, 96);
		PlayerJoyStick joyStick = stick.AddComponent<PlayerJoyStick>();
		joyStick.player = player.transform;
		joyStick.MainCamera = mainCamera;

		popup = new GameObject("Popup");
		popup.AddComponent<TextMesh>();
		animal = new GameObject("Deer") { tag = "Deer" };
		animal.transform.position = new Vector3(0, 0.5f, 10);
		animal.AddComponent<BoxCollider>();
		Animals animals = animal.AddComponent<Animals>();
		// One hit is worth 25, which is the score and popup text the tests expect after a single
		// hit.
		animals.score = 25;
		animals.textDisplay = popup;
		animals.hitClip = new AudioClip();
		new GameObject("Score").AddComponent<TextMesh>();
		new GameObject("Baby").AddComponent<BabyScript>();
		cross = new GameObject("Cross");
		cross.AddComponent<SpriteRenderer>();
		new GameObject("btnClickSound").AddComponent<AudioSource>();

		objectiveDialog = new GameObject("ObjectiveDialog");
		ObjectiveDialogButtons objective = objectiveDialog.AddComponent<ObjectiveDialogButtons>();
		objective.OK = Button("OK");
		objective.Controls = controls;
		objective.objectiveDialog = objectiveDialog;
		objective.JumpButton = jumpButton;
		objective.pauseButton = pauseButton;

		pauseDialog = new GameObject("PauseDialog");
		PauseMenuButtons pause = pauseDialog.AddComponent<PauseMenuButtons>();
		pause.MainMenuButton = Button("PauseMainMenu");
		pause.restart = Button("PauseRestart");
		pause.resume = Button("Resume");
		pause.PauseObj = pauseDialog;
		pause.Controls = controls;
		pause.jumpBtn = jumpButton;

		winDialog = new GameObject("WinDialog");
		GamewinMenuButtons win = winDialog.AddComponent<GamewinMenuButtons>();
		win.MainMenuButton = Button("WinMainMenu");
		win.restart = Button("WinRestart");
		win.Next = Button("Next");
		win.PauseObj = pauseDialog;
		win.Controls = controls;

		Levels levels = new GameObject("Levels").AddComponent<Levels>();
		levels.lInfo = new LevelInfo[3];
		for (int i = 0; i < levels.lInfo.Length; i++)
		{
			// Level i gets target 100+50i, limit 60+30i and a start point at (10i, 0.5, 5i). For
			// index 1 that is 150, 90 and (10, 0.5, 5), the values the Next test reads back after
			// level 1.
			levels.lInfo[i] = new LevelInfo { targetScore = 100 + 50 * i, timeLimit = 60 + 30 * i, randomPoistion = new GameObject("StartPoint" + i) };
			levels.lInfo[i].randomPoistion.transform.position = new Vector3(10 * i, 0.5f, 5 * i);
		}

		// Host.Frame skips inactive objects, so these objects' behaviours get Start only in the
		// first frame after they are shown. Callers show a dialog and run one frame before they
		// click it.
		foreach (GameObject hidden in new[] { controls, jumpButton, pauseButton, pauseDialog, winDialog })
		{
			hidden.SetActive(false);
		}
	}

	/// <summary>
	/// The button holds only a DialogButton, whose events stay empty until a script subscribes, so
	/// a Click made before then does nothing.
	/// </summary>
	public static GameObject Button(string name)
	{
		GameObject button = new GameObject(name);
		button.AddComponent<DialogButton>();
		return button;
	}

	/// <summary>
	/// A click: the host sends OnMouseDown, then OnMouseUp, to the button.
	/// </summary>
	public static void Click(GameObject button)
	{
		button.SendMessage("OnMouseDown");
		button.SendMessage("OnMouseUp");
	}

	public static void RunFor(float seconds)
	{
		// The end time is fixed once from the shared Time.time. Each frame adds deltaTime (0.02),
		// so one second takes about 50 frames.
		for (float end = Time.time + seconds; Time.time < end;)
		{
			Host.Frame();
		}
	}

	/// <summary>
	/// Passes IsPlaying as the predicate, which gives the first listed name the player's Animation
	/// reports as playing, or null if there is none.
	/// </summary>
	public static string PlayingClip() => System.Array.Find(clips, player.animation.IsPlaying);
}
