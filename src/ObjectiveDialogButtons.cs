using UnityEngine;

/// <summary>
/// Shows the objective dialog until its OK button is released. On release it hides the dialog and
/// brings back the controls, jump and pause buttons.
/// </summary>
public class ObjectiveDialogButtons : MonoBehaviour {

    public GameObject OK;
    public GameObject Controls;
    public GameObject objectiveDialog;
    public GameObject JumpButton;
    public GameObject pauseButton;
    private GameObject btnClick;
    
	// Use this for initialization
	void Start () {
	    if(OK != null) 
	    {
            OK.GetComponent<DialogButton>().TouchDown_Click_Event += OKClickListener;
            OK.GetComponent<DialogButton>().TouchUp_Click_Event += OKUpClickListener;
        }
        btnClick = GameObject.Find("btnClickSound");
	}

    void OKClickListener(GameObject sender)
    {
        if (StaticVariables.iseffects)
        {
            btnClick.audio.Play();
        }
    }
    
    /// <summary>
    /// These objects are not null-checked, so all four must be assigned.
    /// </summary>
    void OKUpClickListener(GameObject sender)
    {
        objectiveDialog.SetActive(false);
        Controls.SetActive(true);
        JumpButton.SetActive(true);
        pauseButton.SetActive(true);
    }
}
