using UnityEngine;

/// <summary>
/// The button of every dialog. Raises TouchDown_Click_Event and TouchUp_Click_Event with this
/// button's gameObject when Unity sends OnMouseDown and OnMouseUp.
/// </summary>
public class DialogButton : MonoBehaviour {

	public event System.Action<GameObject> TouchDown_Click_Event;
	public event System.Action<GameObject> TouchUp_Click_Event;

	void OnMouseDown () {
		if (TouchDown_Click_Event != null) {
			TouchDown_Click_Event (gameObject);
		}
	}

	void OnMouseUp () {
		if (TouchUp_Click_Event != null) {
			TouchUp_Click_Event (gameObject);
		}
	}
}
