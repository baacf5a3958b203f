using UnityEngine;

public class BabyScript : MonoBehaviour {
	GameObject tick;
	// Use this for initialization
	void Start () {
		tick = GameObject.Find ("Cross");

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other) {
		if(other.collider.tag.Equals("Player")) {
			print("My Mother is great");
			// Marks the baby found by swapping the Cross sprite for the tick sprite from
			// Resources.
			tick.GetComponent<SpriteRenderer>().sprite = Resources.Load("tick", typeof(Sprite)) as Sprite; 
			gameObject.SetActive(false);
			StaticVariables.isBabyFound = true;
		}
	}


}
