/*
 * Scores an animal when a collider tagged "Player" enters its trigger. It plays the optional hit
 * clip, adds this animal's score to StaticVariables.score without passing the stored
 * "targetScore", and refreshes the "Score" text. It then shows a popup, spawns a blood effect and
 * schedules itself to hide. Start must run first so the popup begins hidden and hitSound exists
 * only when hitClip is assigned.
 */
using UnityEngine;

public class Animals : MonoBehaviour {

	GameObject particle;
	public int score;
	public string name;
	public GameObject textDisplay;
	private AudioSource hitSound;
	public AudioClip hitClip;
	// Use this for initialization
	void Start () {
		textDisplay.SetActive (false);
		if (hitClip != null) {
			hitSound = gameObject.AddComponent<AudioSource> ();
			hitSound.clip = hitClip;
		}
	}

	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider other) {
		if (other.collider.tag.Equals ("Player")) {
			if (StaticVariables.iseffects && !StaticVariables.isGameOver && !StaticVariables.game_Pause) {
			print ("Colliding Animal");
				if (hitSound != null) {
					hitSound.Play ();
				}
			}
		
		
		
			// The popup label comes from this object's tag, not the name field; tag "Rabbit" with
			// score 10 reads "Rabbit + 10".
			textDisplay.GetComponent<TextMesh> ().text = transform.collider.tag + " + " + score;
			// With a target of 100, a total of 95 plus 10 becomes 105 and is clamped to 100; a
			// total already at or above the target is reset to it.
			if (StaticVariables.score < PlayerPrefs.GetInt("targetScore")) {		//if current score is below target
				StaticVariables.score = StaticVariables.score + score;		
				if (StaticVariables.score >= PlayerPrefs.GetInt("targetScore")) {		//if score exceeds target
					StaticVariables.score = PlayerPrefs.GetInt("targetScore");		//score will not go beyond the target score ( clamping )
				}
			} else if(StaticVariables.score >= PlayerPrefs.GetInt("targetScore")) {
				StaticVariables.score = PlayerPrefs.GetInt("targetScore");
			}

			GameObject.Find ("Score").GetComponent<TextMesh> ().text = StaticVariables.score.ToString ()+"/"+PlayerPrefs.GetInt("targetScore");

			textDisplay.SetActive (true);
			
			// The object hides after 0.3 seconds and the popup clears after 0.8 seconds.
			Invoke ("resetText",0.8f);
			Invoke ("hideObject",0.3f);
			
			particle = (GameObject)Instantiate (Resources.Load ("particles/BloodSplat/Blood"), transform.position, transform.rotation);
		}

	}

	void hideObject() {
		gameObject.SetActive (false);
	}

	void resetText() {
		textDisplay.GetComponent<TextMesh> ().text = string.Empty;
	}
}
