/*
 * Runs the mode choice screen: it plays or pauses the mm object's music to match the sound setting
 * and wires two dialog buttons. Pressing a button stores a game mode (1 free, 2 challenge) and
 * plays the click sound, and releasing it loads the Selection scene. Android's back key returns to
 * MainMenu.
 */
using UnityEngine;

public class modeselection : MonoBehaviour {
	
	public GameObject FreeMode;
	public GameObject ChallengeMode;
	
	void Start () {
		if (!StaticVariables.soundsEnabled) {
			GameObject.Find("mm").audio.Pause();
		}
		if (StaticVariables.soundsEnabled) {
			GameObject.Find("mm").audio.Play();	
		}
		// FreeMode and ChallengeMode must each carry a DialogButton before Start runs, or these
		// lookups fail.
		FreeMode.GetComponent<DialogButton>().TouchDown_Click_Event += FreeModeClickListener;
		FreeMode.GetComponent<DialogButton>().TouchUp_Click_Event += FreeModeUpClickListener;
		ChallengeMode.GetComponent<DialogButton>().TouchDown_Click_Event += ChallengeModeClickListener;
		ChallengeMode.GetComponent<DialogButton>().TouchUp_Click_Event += ChallengeModeUpClickListener;
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
			Application.LoadLevel("MainMenu");
		}
	}
	
	void FreeModeClickListener(GameObject sender) {
		StaticVariables.gameMode = 1;
		GameObject.Find("button").audio.Play();
	}
	
	void FreeModeUpClickListener(GameObject sender) {
		Application.LoadLevel("Selection");
	}
	
	void ChallengeModeClickListener(GameObject sender) {
		StaticVariables.gameMode = 2;
		GameObject.Find("button").audio.Play();
	}
	
	void ChallengeModeUpClickListener(GameObject sender) {
		Application.LoadLevel("Selection");
	}
}
