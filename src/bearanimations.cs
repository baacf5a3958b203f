/*
 * Cycles the bear through butting_heads, surprised and roar, waiting each clip's length before the
 * next, and plays the ElephantSound object's audio before each roar when effects are on.
 */
using UnityEngine;
using System.Collections;

public class bearanimations : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine (animationstart());
	}
	
	IEnumerator animationstart () {
		yield return new WaitForSeconds(animation["butting_heads"].length);
		animation.Play("surprised");
		yield return new WaitForSeconds(animation["surprised"].length);
		if (StaticVariables.iseffects) {
			GameObject.Find("ElephantSound").audio.Play();
		}
		animation.Play("roar");
		yield return new WaitForSeconds(animation["roar"].length);
		animation.Play("butting_heads");
		// Starting a fresh run here repeats the cycle without end.
		StartCoroutine (animationstart ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
