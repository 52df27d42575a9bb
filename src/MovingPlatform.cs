/*
 * Swings the object along one axis between a fixed start point and a point Distance away, easing
 * at both ends. Start sets the end from the direction flags, and Update sets the position each
 * frame from the game clock.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
	public bool Back;
	public bool Left;
	public bool Right;
	public bool Up;
	public bool Down;
	public Vector3 StartPosition;
	public Vector3 EndPosition;
	public float Distance = 2;
	public float SecondsForJourney = 1f;
	public bool Forward = true;

	void Start()
	{
		
		// The start is fixed at (0, 0, 11.09) wherever the object was placed.
		StartPosition = new Vector3(0, 0, 11.09f);
		// An end point is set only when exactly one flag is true. Forward defaults to true, so
		// another direction also needs Forward cleared, or EndPosition keeps its inspector value.
		if (Forward == true && Back == false && Left == false && Right == false && Up == false && Down == false)
		{
			EndPosition = new Vector3(StartPosition.x, StartPosition.y, StartPosition.z + Distance);
		}

		if (Forward == false && Back == true && Left == false && Right == false && Up == false && Down == false)
		{
			EndPosition = new Vector3(StartPosition.x, StartPosition.y, StartPosition.z - Distance);
		}
		
		if (Forward == false && Back == false && Left == true && Right == false && Up == false && Down == false)
		{
			EndPosition = new Vector3(StartPosition.x - Distance, StartPosition.y, StartPosition.z);
		}
		
		if (Forward == false && Back == false && Left == false && Right == true && Up == false && Down == false)
		{
			EndPosition = new Vector3(StartPosition.x + Distance, StartPosition.y, StartPosition.z);
		}
		
		if (Forward == false && Back == false && Left == false && Right == false && Up == true && Down == false)
		{
			EndPosition = new Vector3(StartPosition.x, StartPosition.y + Distance, StartPosition.z);
		}
		
		if (Forward == false && Back == false && Left == false && Right == false && Up == false && Down == true)
		{
			EndPosition = new Vector3(StartPosition.x, StartPosition.y - Distance, StartPosition.z);
		}
	}

	void Update()
	{
		// With SecondsForJourney 1, a Time.time of 0.5 or 1.5 gives PingPong 0.5, so SmoothStep
		// keeps the object at the midpoint; each leg of the trip takes SecondsForJourney.
		transform.position = Vector3.Lerp(StartPosition, EndPosition, Mathf.SmoothStep(0f, 1f, Mathf.PingPong(Time.time / SecondsForJourney, 1f)));
	}
}
