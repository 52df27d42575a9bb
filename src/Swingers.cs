using UnityEngine;

public class Swingers : MonoBehaviour {
	public float speed = 10f;
    public float f;
    public Vector3 from;
    public Vector3 to;
	
	void Update () {
        f = f + Time.deltaTime * speed;  //f goes from 0 to infinity
        // One full back-and-forth takes 2π/speed seconds, about 0.63s at speed 10.
        float m = (Mathf.Sin(f) + 1)/2;   // m goes from 0 to 1 then back to 0 multiple times.
        transform.eulerAngles = Vector3.Lerp(from, to, m);
      }
}
