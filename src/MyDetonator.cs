/*
 * Spawns a copy of the assigned detonator prefab at explosionposition when makeExplosion is
 * called, sets its detail level, and destroys the copy after five seconds.
 */
using UnityEngine;

public class MyDetonator : MonoBehaviour
{

    public GameObject currentDetonator;
    public Vector3 explosionposition;
    float explosionLife = 5;
    float detailLevel = 1;

	// Use this for initialization
	void Start () {
	    
	}

    public void makeExplosion()
    {
        SpawnExplosion();
    }

    void SpawnExplosion()
    {
        GameObject clone = (GameObject)Instantiate(currentDetonator, explosionposition, Quaternion.identity);
        Detonator det = (Detonator)clone.GetComponent("Detonator");
        det.detail = detailLevel;
        Destroy(clone, explosionLife);
    }
}
