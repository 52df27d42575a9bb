/*
 * Swings the object between its own placed x and y, at a fixed depth, and a point Distance away
 * along one axis, easing at both ends. Start sets both points, and Update places the object from
 * the game clock each frame.
 */
using UnityEngine;

public class MovingPlatformBoss : MonoBehaviour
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
		
		// Keeps the placed x and y but forces z to 11.09, so an object placed at another depth
		// snaps there.
		StartPosition = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, 11.09f);
		// Only a single true flag sets the end. Because Forward defaults to true, choosing another
		// direction also needs Forward cleared.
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
		// PingPong counts from 0 to 1 and back, one leg per SecondsForJourney; Time.time 0.25 with
		// 1 second gives 0.25, and SmoothStep turns that into 0.15625 of the way.
		transform.position = Vector3.Lerp(StartPosition, EndPosition, Mathf.SmoothStep(0f, 1f, Mathf.PingPong(Time.time / SecondsForJourney, 1f)));
	}
}
