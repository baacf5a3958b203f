/*
 * Holds game state as static fields shared by all scripts for the life of the app, such as health,
 * score, timer, jump and movement flags, and sound settings. Values persist across scenes until
 * resetValues or other code changes them.
 */
using UnityEngine;

public class StaticVariables {

	public static bool soundsEnabled = true;
	public static int mHealth = 100;
	
	public static bool isBabyFound;
	public static bool isHorseMoving = false;
	public static int mScore = 0;
	public static bool isHorseDead = false;
	public static int score_increment = 5;
	public static bool game_Pause = false;
	public static bool isBullJumping = false;
	public static bool isJumpButtonPressed = false;
	public static bool isJumpButton = false;
	
	public static int hurdlecrossed = 0;//hurdle_crossed
	public static bool hurdleTouched = false;
	
	public static int score = 0;
	public static int gameMode = 2;
	public static float timeFloat = 60;
	public static bool iseffects =true;
	public static bool isSound =true;
	public static bool issetting =true;
	
	public static bool isGameOver = false;
	
	void Start () 
	{
		isGameOver = false;
	}
		
	/// <summary>
	/// Restores per-round values only; the settings flags, gameMode, currentLevel, the jump button
	/// flags, isBabyFound, isGameOver and the stored position keep their values.
	/// </summary>
	public static void resetValues()
	{
		timeFloat = 60;
		score = 0;
		hurdlecrossed = 0;
		isHorseMoving = false;
		mScore = 0;
		mHealth = 100;
		isHorseDead = false;
		score_increment = 5;
		game_Pause = false;
		isBullJumping = false;
		hurdleTouched = false;
	}
	
		public static int currentLevel;


		public static float xpos; 
		public static float ypos;
		public static float zpos;
}
