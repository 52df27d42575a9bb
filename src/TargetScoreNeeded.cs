/*
 * Stores a per-object target score, 80 by default, editable in the inspector.
 */
using UnityEngine;

public class TargetScoreNeeded : MonoBehaviour {

	public int TargetScoreRequired = 80;

}
