/*
 * Runs the game-over dialog's main-menu and restart buttons. Each button plays the shared click
 * sound on touch-down when effects are on, and does its work on touch-up. Both actions clear the
 * score and the game-over flag in StaticVariables before loading a scene, so the next scene does
 * not inherit them. Quit and pause events from the application are passed to the ads class.
 */
using UnityEngine;

public class GameoverMenuButtons : MonoBehaviour
{
	public GameObject MainMenuButton;
    public GameObject restart;
    public GameObject PauseObj;
    public GameObject Controls;
    private GameObject btnClick;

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
	void Start () {

        // timeFloat is set back to 1.0 and the baby-found flag is cleared each time this dialog
        // starts.
        StaticVariables.timeFloat = 1.0f;
        StaticVariables.isBabyFound = false;
        // A button left unassigned in the inspector is skipped. An assigned button must carry a
        // DialogButton component.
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
        btnClick = GameObject.Find("btnClickSound");
	}

    void MainMenuClickListener(GameObject sender)
    {
        if (StaticVariables.iseffects)
        {
            btnClick.audio.Play();
        }
    }

    void MainMenuUpClickListener(GameObject sender)
    {
        PlayerPrefs.SetInt("RateFromMainMenu", 1);
        StaticVariables.score = 0;
        StaticVariables.isGameOver = false;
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
    /// game_Pause is cleared here because PlayerJoyStick.Update ignores all input while it is set.
    /// The current scene is then reloaded by its index.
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
