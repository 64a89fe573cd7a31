/*
 * Acts as a sign-in button: a touch that begins on this GUI texture sets
 * googleservicescript.login, and googleservicescript then starts sign-in in its next Update.
 */
using UnityEngine;


public class logingplus : MonoBehaviour {

	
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
					
                          if(googleservicescript.login==false)
                          {
						     googleservicescript.login=true;
                          }
							// The button removes itself after the first touch, even if a login
							// request was already pending.
							Destroy(this.gameObject);
                  
						
						
					} else {
						
						
					}
					
					
					
				}
			}
		}
		
		
	}
}
