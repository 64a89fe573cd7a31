using UnityEngine;


public class followpoint : MonoBehaviour {

	public static Vector3 target;



	// Use this for initialization
	void Start () {
		target = transform.position;



	}
	
	// Update is called once per frame
	void Update () {

		float dist = Vector3.Distance (transform.position, target);

	
		if (dist > 0) 
		{
			// Dividing by dist keeps the step near 10 units per second. For dist 2 and a frame of
			// 0.02 s, t is 0.1, so it moves 0.2 units.
			transform.position = Vector3.Lerp (transform.position ,target , Time.deltaTime * 10 / dist);  //move towards target
		}




	}




}
