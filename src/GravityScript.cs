/*
 * Keeps an object resting on ground by casting a ray straight down each frame from range units
 * above it, plus an offset, against layer 8 only. When the ray hits a surface tagged "Terrain" (or
 * "Dirt" once isDead) at less than range - 0.5, the object moves up at speed units per second.
 * When nothing is hit, it moves down. Living objects act only when canUseGravity is set.
 */
using UnityEngine;

public class GravityScript : MonoBehaviour {

	public float range = 10f;
	public float speed = 15f;
	public float originOffsetY;
	public Vector3 deadOriginOffset;
	public bool isDead;
	public bool canUseGravity;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		RaycastHit hit;
		// Bit 8 set, so only colliders on layer 8 are hit.
		int layerMask = 1 << 8;
		
		Vector3 origin = new Vector3 (transform.position.x, transform.position.y+range + originOffsetY, transform.position.z);
		if (!isDead && canUseGravity) {
			Debug.DrawRay (origin, Vector3.down*range);
			// The ray direction follows the object's rotation through TransformDirection, and
			// Translate also moves in local space.
			if (Physics.Raycast (origin, transform.TransformDirection (Vector3.down), out hit, range, layerMask)) {
				if (hit.transform.tag == "Terrain") {
					// With range 10 and ground 1 unit above the origin level, distance is 9 < 9.5,
					// so the object climbs until the gap shrinks.
					if (hit.distance < range - 0.5) {
						transform.Translate (Vector3.up * speed * Time.deltaTime);
					}
				}

			} else {
				origin = new Vector3 (transform.position.x, transform.position.y + range+originOffsetY, transform.position.z);
				if (!Physics.Raycast (origin, transform.TransformDirection (Vector3.down), out hit, range, layerMask)) {
					transform.Translate (Vector3.down * speed * Time.deltaTime);
				}

			}
		} else if (isDead) {
			// The dead origin shifts on all three axes, but the fallback cast below uses only its
			// y part.
			origin = new Vector3 (transform.position.x + deadOriginOffset.x, transform.position.y + range + deadOriginOffset.y, transform.position.z + deadOriginOffset.z);
			Debug.DrawRay (origin, Vector3.down * range);
			if (Physics.Raycast (origin, transform.TransformDirection (Vector3.down), out hit, range, layerMask)) {
				if (hit.transform.tag == "Dirt") {

					if (hit.distance < range - 0.5) {
						transform.Translate (Vector3.up * speed * Time.deltaTime);
					}
				}
				
			} else {
				origin = new Vector3 (transform.position.x, transform.position.y + range+deadOriginOffset.y, transform.position.z);
				if (!Physics.Raycast (origin, transform.TransformDirection (Vector3.down), out hit, range, layerMask)) {
					transform.Translate (Vector3.down * speed * Time.deltaTime);
				}
				
			}
		}
	}
}
