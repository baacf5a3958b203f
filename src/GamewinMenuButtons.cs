/*
 * Runs the level-complete dialog's main-menu, restart and next buttons. As in the other dialogs,
 * touch-down plays the click sound and touch-up acts. Next and main menu both save unlock progress
 * in PlayerPrefs under LevelsUnlocked. Next also copies the coming level's target score, time
 * limit and start position from the scene's Levels object into PlayerPrefs and StaticVariables. It
 * then reloads the same scene, which reads those values back for the new level.
 */
using UnityEngine;

public class GamewinMenuButtons : MonoBehaviour
{
	public GameObject MainMenuButton;
    public GameObject restart;
    public GameObject PauseObj;
    public GameObject Controls;
    public GameObject Next;
    private GameObject btnClick;
    /// <summary>
    /// This is filled in Start from the scene object named Levels, and NextUpClickListener reads it
    /// through its lInfo array.
    /// </summary>
    Levels LevelsObj;

    void OnApplicationQuit()
    {
        Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
        GssAdSdk.TenlogixAds.onApplicationQuit();
    }

    void onApplicationResume()
    {
        GssAdSdk.TenlogixAds.onApplicationResume();
    }

    void OnApplicationPause(bool isPaused)
    {
        GssAdSdk.TenlogixAds.onApplicationPause(isPaused);
    }

	// Use this for initialization
	void Start ()
    {
        StaticVariables.isBabyFound = false;
        // Find returns null when no object has this name, so a scene without one fails here.
        LevelsObj = GameObject.Find("Levels").transform.GetComponent<Levels>();
        if (MainMenuButton != null)
        {
            MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
            MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
        }
        if (restart != null)
        {
            restart.GetComponent<DialogButton>().TouchDown_Click_Event += restartClickListener;
            restart.GetComponent<DialogButton>().TouchUp_Click_Event += restartUpClickListener;
        }
        if (Next != null)
        {
            Next.GetComponent<DialogButton>().TouchDown_Click_Event += NextClickListener;
            Next.GetComponent<DialogButton>().TouchUp_Click_Event += NextUpClickListener;
        }
        btnClick = GameObject.Find("btnClickSound");
        // On level 20 the Next button is hidden, so this dialog cannot move play past level 20.
        if (StaticVariables.currentLevel == 20)
        {
            Next.SetActive(false);
        }
	}

    void NextClickListener(GameObject sender)
    {
        if (StaticVariables.iseffects)
        {
            btnClick.audio.Play();
        }
    }

    /// <summary>
    /// The level data comes from lInfo[currentLevel] before currentLevel is incremented. For
    /// example, with LevelsUnlocked 2 and currentLevel 3, the unlock count becomes 3, entry 3 is
    /// read, and currentLevel becomes 4.
    /// </summary>
    void NextUpClickListener(GameObject sender)
    {
        StaticVariables.score = 0;
        StaticVariables.isGameOver = false;
        int levelUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");
        // Progress is only saved when the finished level is the first locked one. Replaying an
        // earlier level leaves LevelsUnlocked unchanged. When the key is missing, GetInt returns
        // 0, so finishing level 1 unlocks it.
        if (StaticVariables.currentLevel == levelUnlocked + 1)
        {
            levelUnlocked++;
            PlayerPrefs.SetInt("LevelsUnlocked", levelUnlocked);
            PlayerPrefs.SetInt("targetScore", LevelsObj.lInfo[StaticVariables.currentLevel].targetScore);
            PlayerPrefs.SetInt("timeLimit", LevelsObj.lInfo[StaticVariables.currentLevel].timeLimit);

            // The start position is stored as three separate floats in StaticVariables, not in
            // PlayerPrefs, so it lasts only while the app is running.
            StaticVariables.xpos = LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.x;
            StaticVariables.ypos = LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.y;
            StaticVariables.zpos = LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.z;
            StaticVariables.currentLevel++;
        }
        else
        {
            PlayerPrefs.SetInt("targetScore", LevelsObj.lInfo[StaticVariables.currentLevel].targetScore);
            PlayerPrefs.SetInt("timeLimit", LevelsObj.lInfo[StaticVariables.currentLevel].timeLimit);
            StaticVariables.xpos = LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.x;
            StaticVariables.ypos = LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.y;
            StaticVariables.zpos = LevelsObj.lInfo[StaticVariables.currentLevel].randomPoistion.transform.position.z;
            StaticVariables.currentLevel++;
        }

        Application.LoadLevel(Application.loadedLevel);
    }

    void MainMenuClickListener(GameObject sender)
    {
        if (StaticVariables.iseffects)
        {
            btnClick.audio.Play();
        }
    }

    /// <summary>
    /// This applies the same unlock rule as Next, so the progress is kept even when the player goes
    /// back to the menu.
    /// </summary>
    void MainMenuUpClickListener(GameObject sender)
    {
        StaticVariables.score = 0;
        StaticVariables.isGameOver = false;

        int levelUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");
        if (StaticVariables.currentLevel == levelUnlocked + 1)
        {
            levelUnlocked++;
            
            PlayerPrefs.SetInt("LevelsUnlocked", levelUnlocked);
        }

        PlayerPrefs.SetInt("RateFromMainMenu", 1);
        Application.LoadLevel("MainMenu");
    }

    void restartClickListener(GameObject sender)
    {
        if (StaticVariables.iseffects)
        {
            btnClick.audio.Play();
        }
    }

    /// <summary>
    /// This resets the same state as the game-over restart, and it keeps currentLevel, so the same
    /// level is replayed.
    /// </summary>
    void restartUpClickListener(GameObject sender)
    {
        StaticVariables.score = 0;
        StaticVariables.isGameOver = false;
        StaticVariables.game_Pause = false;
        PauseObj.SetActive(false);
        Controls.SetActive(true);
        Application.LoadLevel(Application.loadedLevel);
    }
}
