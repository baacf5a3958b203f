using UnityEngine;

/// <summary>
/// Runs the pause menu's main-menu, restart and resume buttons. Touch-down plays the click sound
/// when effects are on. Touch-up clears game_Pause, the flag PlayerJoyStick checks before it reads
/// any input.
/// </summary>
public class PauseMenuButtons : MonoBehaviour
{
	public GameObject MainMenuButton;
    public GameObject restart;
    public GameObject PauseObj;
    public GameObject Controls;
    public GameObject resume;
    public GameObject jumpBtn;
    private GameObject btnClick;
    
    // Use this for initialization
    void Start() 
	{
        StaticVariables.isBabyFound = false;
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
        if (resume != null) 
		{
            resume.GetComponent<DialogButton>().TouchDown_Click_Event += resumeClickListener;
            resume.GetComponent<DialogButton>().TouchUp_Click_Event += resumeUpClickListener;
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
    
	/// <summary>
	/// Unlike the game-over and win dialogs, this clears the score and pause flag but not
	/// isGameOver, and it does not set RateFromMainMenu.
	/// </summary>
	void MainMenuUpClickListener(GameObject sender) 
	{
        StaticVariables.score = 0;
        StaticVariables.game_Pause = false;
        Application.LoadLevel("MainMenu");
    }
    
	void restartClickListener(GameObject sender) 
	{
        if (StaticVariables.iseffects) {
            btnClick.audio.Play();
        }
    }
    
	/// <summary>
	/// The pause panel is hidden and controls are shown before the current scene reloads by its
	/// index.
	/// </summary>
	void restartUpClickListener(GameObject sender) 
	{
        StaticVariables.score = 0;
        StaticVariables.game_Pause = false;
        PauseObj.SetActive(false);
        Controls.SetActive(true);
        Application.LoadLevel(Application.loadedLevel);
    }
    
	void resumeClickListener(GameObject sender) 
	{
        if (StaticVariables.iseffects) {
            btnClick.audio.Play();
        }
    }
    
	/// <summary>
	/// Resume leaves the scene loaded. It clears the pause flag and shows jumpBtn, the controls and
	/// the movement input again, so play carries on from where it stopped.
	/// </summary>
	void resumeUpClickListener(GameObject sender) 
	{
        StaticVariables.game_Pause = false;
		jumpBtn.SetActive(true);
        PauseObj.SetActive(false);
        Controls.SetActive(true);
    }
}
