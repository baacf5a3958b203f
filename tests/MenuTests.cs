/*
 * Exercises three menu components by building their buttons and sounds by hand, running one frame,
 * then sending OnMouseDown, OnMouseUp or a full click through GameScene. Results are read from
 * StaticVariables, PlayerPrefs, the active state of objects, audio sources found by name, and
 * Application's loaded level or opened URL. Sound objects are created before that first frame.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The game-over, rate-us and mode selection screens.
/// </summary>
public class MenuTests : SceneTest
{
	/// <summary>
	/// Builds a game-over menu with its two buttons, a pause object, a hidden controls object and
	/// the click sound, then runs a frame.
	/// </summary>
	GameoverMenuButtons GameOver()
	{
		GameoverMenuButtons menu = new GameObject("GameOver").AddComponent<GameoverMenuButtons>();
		menu.MainMenuButton = GameScene.Button("MainMenu");
		menu.restart = GameScene.Button("Restart");
		menu.PauseObj = new GameObject("Pause");
		menu.Controls = new GameObject("Controls");
		menu.Controls.SetActive(false);
		Sound("btnClickSound");
		Host.Frame();
		return menu;
	}

	[Fact]
	public void GameOverMainMenuClicksAndLoadsTheMenu()
	{
		StaticVariables.score = 30;
		StaticVariables.isGameOver = true;
		GameoverMenuButtons menu = GameOver();
		// The click sound is already playing on mouse down, before the release.
		menu.MainMenuButton.SendMessage("OnMouseDown");
		Assert.True(GameObject.Find("btnClickSound").audio.isPlaying);
		menu.MainMenuButton.SendMessage("OnMouseUp");

		// Mouse up stores RateFromMainMenu as 1, clears the round and loads MainMenu.
		Assert.Equal(1, PlayerPrefs.GetInt("RateFromMainMenu"));
		Assert.Equal(0, StaticVariables.score);
		Assert.False(StaticVariables.isGameOver);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverRestartReloadsAndQuitTellsTheAdSdk()
	{
		// Effects are off here, so the click sound must stay silent on mouse down.
		StaticVariables.iseffects = false;
		StaticVariables.score = 30;
		StaticVariables.isGameOver = true;
		StaticVariables.game_Pause = true;
		GameoverMenuButtons menu = GameOver();
		// Console output is captured around the quit message; standard output is then restored
		// with auto flush, so later output reaches the real console again.
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		menu.gameObject.SendMessage("OnApplicationQuit");
		System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Contains("TenlogixAds: onApplicationQuit", log.ToString());

		// Restart clears score, game over and pause, hides the pause object, shows the controls,
		// loads Game and removes the game-over object.
		menu.restart.SendMessage("OnMouseDown");
		Assert.False(GameObject.Find("btnClickSound").audio.isPlaying);
		menu.restart.SendMessage("OnMouseUp");
		Assert.Equal(0, StaticVariables.score);
		Assert.False(StaticVariables.isGameOver || StaticVariables.game_Pause);
		Assert.False(menu.PauseObj.activeSelf);
		Assert.True(menu.Controls.activeSelf);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Null(GameObject.Find("GameOver"));
	}

	[Fact]
	public void RateUsNotNowHidesAndRateOpensTheStore()
	{
		RateUsMenuButtons rateUs = new GameObject("RateUs").AddComponent<RateUsMenuButtons>();
		rateUs.NotNow = GameScene.Button("NotNow");
		rateUs.Rate = GameScene.Button("Rate");
		rateUs.RateUs = rateUs.gameObject;
		Sound("btnClickSound");
		Host.Frame();
		// Not now hides the panel without marking the game as rated.
		GameScene.Click(rateUs.NotNow);
		Assert.False(rateUs.RateUs.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("AlreadyRated"));

		// The panel is shown again so the Rate click can be seen hiding it.
		rateUs.RateUs.SetActive(true);
		GameScene.Click(rateUs.Rate);
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
		// The store address is built from the Android package name.
		Assert.Equal("https://play.google.com/store/apps/details?id=" + AdNetworkID_Android.PACKAGE_NAME, Application.openedURL);
		Assert.False(rateUs.RateUs.activeSelf);
	}

	/// <summary>
	/// Creates the music and button sounds first, then the screen with its two mode buttons, and
	/// runs a frame to start the screen.
	/// </summary>
	modeselection ModeSelection()
	{
		Sound("mm");
		Sound("button");
		modeselection screen = new GameObject("ModeSelection").AddComponent<modeselection>();
		screen.FreeMode = GameScene.Button("FreeMode");
		screen.ChallengeMode = GameScene.Button("ChallengeMode");
		Host.Frame();
		return screen;
	}

	[Fact]
	public void ModeSelectionSetsTheModeAndLoadsSelection()
	{
		modeselection screen = ModeSelection();
		Assert.True(GameObject.Find("mm").audio.isPlaying);
		// Mouse down sets mode 1 and plays the button sound, but the level stays Game, the one the
		// base class loaded, until mouse up loads Selection.
		screen.FreeMode.SendMessage("OnMouseDown");
		Assert.Equal(1, StaticVariables.gameMode);
		Assert.True(GameObject.Find("button").audio.isPlaying);
		Assert.Equal("Game", Application.loadedLevelName);
		screen.FreeMode.SendMessage("OnMouseUp");
		Assert.Equal("Selection", Application.loadedLevelName);

		// With sounds disabled, a fresh screen starts without music, and a full click on the
		// challenge button sets mode 2.
		StaticVariables.soundsEnabled = false;
		screen = ModeSelection();
		Assert.False(GameObject.Find("mm").audio.isPlaying);
		GameScene.Click(screen.ChallengeMode);
		Assert.Equal(2, StaticVariables.gameMode);
		Assert.Equal("Selection", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeGoesBackOnlyOnAndroid()
	{
		ModeSelection();
		// On the default Linux player, Escape leaves the level unchanged.
		Host.keysDown.Add(KeyCode.Escape);
		Host.Frame();
		Assert.Equal("Game", Application.loadedLevelName);

		// After the switch to Android, Escape is pressed again and MainMenu loads.
		Application.platform = RuntimePlatform.Android;
		Host.keysDown.Add(KeyCode.Escape);
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
