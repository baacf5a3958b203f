// Stands in for the outside explosion effect Detonator, which renders and can't here: it only
// holds the detail level that MyDetonator sets.
using UnityEngine;

public class Detonator : MonoBehaviour
{
	public float detail = 1f;
}
