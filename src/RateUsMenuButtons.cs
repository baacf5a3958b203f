/*
 * Wires the rate-us dialog's two buttons. Pressing either one plays the click sound when effects
 * are enabled. Releasing Not Now hides the dialog, and releasing Rate records AlreadyRated as 1 in
 * PlayerPrefs, opens the app's Google Play page and hides the dialog.
 */
using UnityEngine;

public class RateUsMenuButtons : MonoBehaviour {
		
		public GameObject NotNow;
		public GameObject Rate;
		public GameObject RateUs;
		GameObject btnClick;
		void Start () 
		{
		   if(NotNow != null)
			{
				NotNow.GetComponent<DialogButton>().TouchDown_Click_Event += NotNowClickListener;
				NotNow.GetComponent<DialogButton>().TouchUp_Click_Event += NotNowUpClickListener;
			}
			
			if(Rate != null)
			{
				Rate.GetComponent<DialogButton>().TouchDown_Click_Event += RateClickListener;
				Rate.GetComponent<DialogButton>().TouchUp_Click_Event += RateUpClickListener;
			}
   			// Looked up by name once, and the press handlers assume it was found.
   			btnClick = GameObject.Find("btnClickSound");
		}

		void NotNowClickListener (GameObject sender)
		{
				if(StaticVariables.iseffects)
					btnClick.audio.Play();
		}
		void NotNowUpClickListener (GameObject sender)
		{
		RateUs.SetActive(false);
		}
		
		
		void RateClickListener (GameObject sender)
		{
				if(StaticVariables.iseffects)
					btnClick.audio.Play();
		}
		void RateUpClickListener (GameObject sender)
		{
		PlayerPrefs.SetInt("AlreadyRated", 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id="+AdNetworkID_Android.PACKAGE_NAME);
		RateUs.SetActive(false);
		}
}
