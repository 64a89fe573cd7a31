/*
 * Acts as a leaderboard button: a touch that begins on this GUI texture sets
 * googleservicescript.lbshow, which that script handles and clears in its own Update.
 */
using UnityEngine;

public class leader : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if (Input.touches.Length <= 0) {



		} else { 
	for (int i = 0; i < Input.touchCount; i++) {
				if (this.guiTexture.HitTest (Input.GetTouch (i).position)) {
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
					
		          if(googleservicescript.lbshow==false)
		          {
		              googleservicescript.lbshow=true;
		          }
					} else {
						

					}
					
					
					
				}
			}
		}
		
		
	}
}
