// Stands in for the outside camera-follow script SmoothFollowCSharp: a small replacement written
// from its callers. Each LateUpdate puts its object distance behind the target and height above it.
using UnityEngine;

public class SmoothFollowCSharp : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float height;

	void LateUpdate()
	{
		if (target != null)
		{
			transform.position = target.position - target.TransformDirection(Vector3.forward) * distance + Vector3.up * height;
		}
	}
}
