/*
 * Moves the object back and forth forever between its start position and pointB. PingPong turns
 * Time.time * speed into t going 0 to 1 and back, so at speed 1 each leg takes one second.
 */
using UnityEngine;
using System.Collections;

public class pingpong : MonoBehaviour {

	public Vector2 pointB;
    Vector3 pointA;
	public float speed=1;


	// Use this for initialization
	void Start () {
		StartCoroutine (move ());
	}
	IEnumerator move()
	{
		pointA = transform.position;
		//Repeat forever
		while(true)
		{
			float t = Mathf.PingPong (Time.time * speed, 1.0f);
			transform.position=Vector3.Lerp(pointA,pointB,t);
			
			yield return 0;
		}
	}
}
