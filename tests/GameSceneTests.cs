/*
 * Each test starts from a scene built in the constructor for level 1 with a target of 100, after
 * one frame. xUnit makes a new instance, and so runs the constructor, for every test. The tests
 * drive the game scripts with SendMessage and Click, then check StaticVariables, PlayerPrefs,
 * texts and active flags.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Hitting animals, finding the baby and the level-won, objective and pause dialogs in the game
/// scene as the example builds it.
/// </summary>
public class GameSceneTests : SceneTest
{
	/// <summary>
	/// The player's CharacterController, its only Collider, passed as the other collider in trigger
	/// messages.
	/// </summary>
	Collider playerCollider;

	public GameSceneTests()
	{
		StaticVariables.currentLevel = 1;
		PlayerPrefs.SetInt("targetScore", 100);
		GameScene.Build();
		Host.Frame();
		playerCollider = GameScene.player.GetComponent<Collider>();
	}

	[Fact]
	public void HittingAnAnimalScoresShowsThePopupAndHidesIt()
	{
		GameScene.animal.SendMessage("OnTriggerEnter", playerCollider);

		Assert.True(GameScene.animal.audio.isPlaying);
		Assert.Equal("Deer + 25", GameScene.popup.GetComponent<TextMesh>().text);
		Assert.True(GameScene.popup.activeSelf);
		Assert.Equal(25, StaticVariables.score);
		Assert.Equal("25/100", GameObject.Find("Score").GetComponent<TextMesh>().text);
		Assert.Equal(new Vector3(0, 0.5f, 10), GameObject.Find("Blood(Clone)").transform.position);
		// After 0.32 s the deer is hidden while the popup still reads its text. By 0.82 s in all
		// the text is empty, so the popup clears later than the deer hides.
		GameScene.RunFor(0.32f);
		Assert.False(GameScene.animal.activeSelf);
		Assert.Equal("Deer + 25", GameScene.popup.GetComponent<TextMesh>().text);
		GameScene.RunFor(0.5f);
		Assert.Equal(string.Empty, GameScene.popup.GetComponent<TextMesh>().text);
	}

	[Fact]
	public void TheScoreIsCappedAtTheTarget()
	{
		// 90 + 25 = 115 is cut to the target of 100. A score already at 120 is also shown as
		// 100/100.
		StaticVariables.score = 90;
		GameScene.animal.SendMessage("OnTriggerEnter", playerCollider);
		Assert.Equal(100, StaticVariables.score);
		StaticVariables.score = 120;
		GameScene.animal.SendMessage("OnTriggerEnter", playerCollider);
		Assert.Equal("100/100", GameObject.Find("Score").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void AnotherColliderHitsNothing()
	{
		// A plain tagged box stands for any collider that is not the player. A second of frames
		// lets any delayed effect show before the checks.
		GameObject rock = new GameObject("Rock") { tag = "Rock" };
		rock.AddComponent<BoxCollider>();
		GameScene.animal.SendMessage("OnTriggerEnter", rock.collider);
		GameObject.Find("Baby").SendMessage("OnTriggerEnter", rock.collider);
		GameScene.RunFor(1f);

		Assert.Equal(0, StaticVariables.score);
		Assert.True(GameScene.animal.activeSelf);
		Assert.Null(GameObject.Find("Blood(Clone)"));
		Assert.False(StaticVariables.isBabyFound);
	}

	[Fact]
	public void NoHitSoundWhenPausedOverOrEffectsOff()
	{
		// One hit each while paused, after game over and with effects off. No hit plays the sound,
		// yet the score reaches 75 = 3 × 25, so these flags hold back only the sound and not the
		// score.
		StaticVariables.game_Pause = true;
		GameScene.animal.SendMessage("OnTriggerEnter", playerCollider);
		StaticVariables.game_Pause = false;
		StaticVariables.isGameOver = true;
		GameScene.animal.SendMessage("OnTriggerEnter", playerCollider);
		StaticVariables.isGameOver = false;
		StaticVariables.iseffects = false;
		GameScene.animal.SendMessage("OnTriggerEnter", playerCollider);

		Assert.False(GameScene.animal.audio.isPlaying);
		Assert.Equal(75, StaticVariables.score);
	}

	[Fact]
	public void FindingTheBabyTicksTheCross()
	{
		GameObject.Find("Baby").SendMessage("OnTriggerEnter", playerCollider);

		Assert.Equal("tick", GameScene.cross.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Null(GameObject.Find("Baby"));
		Assert.True(StaticVariables.isBabyFound);
	}

	[Fact]
	public void NextUnlocksAndSetsUpTheNextLevel()
	{
		// Win dialogs are hidden at build, so they need a frame after being shown before their
		// buttons respond.
		GameScene.winDialog.SetActive(true);
		Host.Frame();
		GameObject next = GameScene.winDialog.GetComponent<GamewinMenuButtons>().Next;
		// The press and the release are sent apart, so the click sound can be checked before the
		// release loads the next level.
		next.SendMessage("OnMouseDown");
		Assert.True(GameObject.Find("btnClickSound").audio.isPlaying);
		next.SendMessage("OnMouseUp");

		// Winning level 1 unlocks 1 and copies lInfo[1] into the saved values and the start
		// position: 150, 90, x 10, z 5. It then reloads "Game", which ends the scene that held the
		// player.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(150, PlayerPrefs.GetInt("targetScore"));
		Assert.Equal(90, PlayerPrefs.GetInt("timeLimit"));
		Assert.Equal(10f, StaticVariables.xpos);
		Assert.Equal(5f, StaticVariables.zpos);
		Assert.Equal(2, StaticVariables.currentLevel);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Player"));
	}

	[Fact]
	public void AReplayedLevelUnlocksNothing()
	{
		// An unlock count already past the level stays at 3, while 0 is raised to 1. The later
		// clicks still reach these buttons after the scene has ended, because SendMessage calls
		// components directly.
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		GameScene.winDialog.SetActive(true);
		Host.Frame();
		GamewinMenuButtons win = GameScene.winDialog.GetComponent<GamewinMenuButtons>();
		GameScene.Click(win.MainMenuButton);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(1, PlayerPrefs.GetInt("RateFromMainMenu"));
		Assert.Equal("MainMenu", Application.loadedLevelName);

		PlayerPrefs.SetInt("LevelsUnlocked", 0);
		GameScene.Click(win.MainMenuButton);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));

		GameScene.Click(win.Next);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(150, PlayerPrefs.GetInt("targetScore"));
		Assert.Equal(2, StaticVariables.currentLevel);
	}

	[Fact]
	public void NextIsHiddenAtLevelTwenty()
	{
		// At level 20 the dialog's first frame leaves Next hidden.
		StaticVariables.currentLevel = 20;
		GameScene.winDialog.SetActive(true);
		Host.Frame();

		Assert.False(GameScene.winDialog.GetComponent<GamewinMenuButtons>().Next.activeSelf);
	}

	[Fact]
	public void OkClosesTheObjectiveAndShowsTheControls()
	{
		GameScene.Click(GameScene.objectiveDialog.GetComponent<ObjectiveDialogButtons>().OK);

		Assert.False(GameScene.objectiveDialog.activeSelf);
		Assert.True(GameScene.controls.activeSelf);
		Assert.True(GameScene.jumpButton.activeSelf);
		Assert.True(GameScene.pauseButton.activeSelf);
	}

	/// <summary>
	/// Pauses like the example, except that the controls are left shown. The frame sends Start to
	/// the newly shown pause dialog.
	/// </summary>
	PauseMenuButtons Pause()
	{
		StaticVariables.game_Pause = true;
		GameScene.pauseDialog.SetActive(true);
		Host.Frame();
		return GameScene.pauseDialog.GetComponent<PauseMenuButtons>();
	}

	[Fact]
	public void ResumeHidesThePauseMenu()
	{
		// Resume keeps the score of 40, while restart and main menu reset it to 0.
		StaticVariables.score = 40;
		GameScene.Click(Pause().resume);

		Assert.False(StaticVariables.game_Pause);
		Assert.True(GameScene.jumpButton.activeSelf);
		Assert.True(GameScene.controls.activeSelf);
		Assert.False(GameScene.pauseDialog.activeSelf);
		Assert.Equal(40, StaticVariables.score);
		Assert.NotNull(GameObject.Find("Player"));
	}

	[Fact]
	public void PauseMainMenuAndRestartLoadLevels()
	{
		StaticVariables.score = 40;
		PauseMenuButtons pause = Pause();
		GameScene.Click(pause.restart);
		Assert.Equal(0, StaticVariables.score);
		Assert.False(StaticVariables.game_Pause);
		Assert.False(GameScene.pauseDialog.activeSelf);
		Assert.True(GameScene.controls.activeSelf);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Player"));

		// The same PauseMenuButtons is clicked again after the restart ended the scene, with the
		// score and pause flag set back by hand.
		StaticVariables.score = 40;
		StaticVariables.game_Pause = true;
		GameScene.Click(pause.MainMenuButton);
		Assert.Equal(0, StaticVariables.score);
		Assert.False(StaticVariables.game_Pause);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
