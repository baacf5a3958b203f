using UnityEngine;

/// <summary>
/// This component is empty and adds no behaviour.
/// </summary>
public class timeConverter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
