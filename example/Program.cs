/*
 * Plays one scripted session in the game scene and prints the state after each step. It closes the
 * objective dialog, holds and releases a touch on the stick, enters the deer and the baby, pauses
 * and resumes, then wins and presses Next. The scene, StaticVariables, PlayerPrefs and Host input
 * are shared statics, so each step starts from what the steps before it left.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: plays a short session of the game scene as a player would, printing what came out.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// LoadLevel ends the current scene and drops its pending calls, so it has to come before
		// Build, or it would remove what Build made. Its first call also registers "Game" as level
		// 0.
		Application.LoadLevel("Game");
		// As the level selection would have saved them for level 1.
		StaticVariables.currentLevel = 1;
		PlayerPrefs.SetInt("targetScore", 100);
		PlayerPrefs.SetInt("timeLimit", 60);
		GameScene.Build();
		// This first frame sends Start to the behaviours on active objects only. The hidden
		// dialogs and controls wait for a frame after they are shown.
		Host.Frame();

		Step("OK on the objective dialog");
		GameScene.Click(GameScene.objectiveDialog.GetComponent<ObjectiveDialogButtons>().OK);
		Console.WriteLine("objective dialog shown: " + GameScene.objectiveDialog.activeSelf + ", Controls shown: " + GameScene.controls.activeSelf
			+ ", JumpButton shown: " + GameScene.jumpButton.activeSelf + ", pauseButton shown: " + GameScene.pauseButton.activeSelf);

		Step("a touch held on the stick for a second");
		// The point (136, 116) lies inside the stick's 48–144 square. Host.Frame never clears
		// touches, so this Began touch is seen in every frame until the list is cleared.
		Host.touches.Add(new Touch { position = new Vector2(136, 116), fingerId = 0, phase = TouchPhase.Began });
		GameScene.RunFor(1f);
		Transform player = GameScene.player.transform;
		SmoothFollowCSharp follow = GameScene.mainCamera.GetComponent<SmoothFollowCSharp>();
		Console.WriteLine("player at " + player.position + ", heading " + player.TransformDirection(Vector3.forward) + ", clip " + GameScene.PlayingClip()
			+ ", camera target " + follow.target.gameObject.name + " (" + follow.distance + ", " + follow.height + ")");

		Step("the touch released");
		// With the list empty, Input.touchCount is 0 from the next frame on.
		Host.touches.Clear();
		Host.Frame();
		Console.WriteLine("clip " + GameScene.PlayingClip() + ", isHorseMoving " + StaticVariables.isHorseMoving + ", camera target " + follow.target.gameObject.name);
		GameScene.RunFor(2.1f);
		Console.WriteLine("2 s later: camera target " + follow.target.gameObject.name + " (" + follow.distance + ", " + follow.height + ")");

		Step("the player enters the animal");
		// GetComponent<Collider> returns the player's CharacterController, its only Collider, and
		// SendMessage calls OnTriggerEnter on each component of the deer that has one.
		GameScene.animal.SendMessage("OnTriggerEnter", GameScene.player.GetComponent<Collider>());
		Console.WriteLine("score " + StaticVariables.score + ", Score shows " + GameObject.Find("Score").GetComponent<TextMesh>().text
			+ ", popup shows \"" + GameScene.popup.GetComponent<TextMesh>().text + "\"");
		GameScene.RunFor(1f);
		// Instantiate names a copy after its source plus "(Clone)". Find sees only active objects
		// still in the scene.
		GameObject blood = GameObject.Find("Blood(Clone)");
		Console.WriteLine("1 s later: animal shown " + GameScene.animal.activeSelf + ", popup shows \"" + GameScene.popup.GetComponent<TextMesh>().text
			+ "\", " + blood.name + " at " + blood.transform.position);

		Step("the player enters the baby");
		GameObject.Find("Baby").SendMessage("OnTriggerEnter", GameScene.player.GetComponent<Collider>());
		Console.WriteLine("Cross shows " + GameScene.cross.GetComponent<SpriteRenderer>().sprite.name + ", isBabyFound " + StaticVariables.isBabyFound);

		Step("pause, then Resume");
		StaticVariables.game_Pause = true;
		// Pauses the way the game would, then runs one frame so that PauseMenuButtons, hidden
		// since Build, is sent Start before its Resume button is clicked.
		GameScene.pauseDialog.SetActive(true);
		GameScene.controls.SetActive(false);
		Host.Frame();
		GameScene.Click(GameScene.pauseDialog.GetComponent<PauseMenuButtons>().resume);
		Console.WriteLine("game_Pause " + StaticVariables.game_Pause + ", pause dialog shown " + GameScene.pauseDialog.activeSelf + ", Controls shown " + GameScene.controls.activeSelf);

		Step("the level won, then Next");
		GameScene.winDialog.SetActive(true);
		// Showing the dialog and running a frame gives GamewinMenuButtons its Start before Next is
		// clicked.
		Host.Frame();
		GameScene.Click(GameScene.winDialog.GetComponent<GamewinMenuButtons>().Next);
		Console.WriteLine("LevelsUnlocked " + PlayerPrefs.GetInt("LevelsUnlocked") + ", targetScore " + PlayerPrefs.GetInt("targetScore")
			+ ", timeLimit " + PlayerPrefs.GetInt("timeLimit") + ", currentLevel " + StaticVariables.currentLevel
			+ ", level " + Application.loadedLevelName + " reloaded: " + (GameObject.Find("Player") == null));
	}

	static void Step(string what)
	{
		Console.WriteLine();
		Console.WriteLine("== " + what);
	}
}
