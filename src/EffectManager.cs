using UnityEngine;
using System.Collections;

/// <summary>
/// Plays this object's animation after a delay in seconds of scaled time.
/// </summary>
public class EffectManager : MonoBehaviour {

	public void PlayAnimation (float delay) {
		StartCoroutine (play (delay));
	}

	IEnumerator play (float delay) {
		yield return new WaitForSeconds (delay);
		animation.Play ();
	}
}
