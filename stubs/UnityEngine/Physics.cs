// Stands in for the Unity engine, which can't run here: colliders and the raycast the game's
// scripts use.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	/// <summary>
	/// An axis-aligned box of the given size around transform.position + center.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
		}
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest BoxCollider of an active object on a layer in layerMask that the ray enters
		/// within maxDistance. As in Unity, a box the ray starts inside is not hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float length = direction.magnitude;
			float[] from = { origin.x, origin.y, origin.z };
			float[] dir = { direction.x / length, direction.y / length, direction.z / length };
			foreach (GameObject go in GameObject.scene)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !go.activeSelf || (layerMask & (1 << go.layer)) == 0)
				{
					continue;
				}
				Vector3 c = go.transform.position + box.center;
				float[] min = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 };
				float[] max = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
				float near = float.NegativeInfinity, far = maxDistance;
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(dir[i]) < 1e-6f)
					{
						if (from[i] < min[i] || from[i] > max[i])
						{
							far = float.NegativeInfinity;
						}
						continue;
					}
					float t1 = (min[i] - from[i]) / dir[i], t2 = (max[i] - from[i]) / dir[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && (hitInfo.transform == null || near < hitInfo.distance))
				{
					hitInfo.transform = go.transform;
					hitInfo.distance = near;
				}
			}
			return hitInfo.transform != null;
		}
	}
}
