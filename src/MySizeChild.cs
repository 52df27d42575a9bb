using UnityEngine;

public class MySizeChild : MonoBehaviour {

	/// <summary>
	/// Data holder for a boss board, read elsewhere: the child the win flash is placed at, and the
	/// scale the flash takes; the sizes default to 1.
	/// </summary>
	public GameObject MyChildSize;
	public float XSize = 1.0f;
	public float YSize = 1.0f;
	public float ZSize = 1.0f;

}
