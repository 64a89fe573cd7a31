using UnityEngine;

public class rotatescript : MonoBehaviour {
	public Vector2 pos;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Orbits pos, which has z of 0, at 50 degrees per second of scaled time.
		transform.RotateAround (pos, Vector3.back, 50 * Time.deltaTime);
	}
}
