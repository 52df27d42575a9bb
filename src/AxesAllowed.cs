/*
 * Stores a per-object axe count, eleven by default, editable in the inspector.
 */
using UnityEngine;

public class AxesAllowed : MonoBehaviour {

	public int NumberOfAxesAllowed = 11;

}
