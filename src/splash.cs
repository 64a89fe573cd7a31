/*
 * Holds the splash scene for three seconds of scaled time, then loads the "main" scene.
 */
using UnityEngine;
using System.Collections;

public class splash : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
		
		StartCoroutine (splashsc());
	}

	IEnumerator splashsc()
	{
		
		
		yield return new WaitForSeconds (3);
	

       Application.LoadLevel("main");
	}

}
