using UnityEngine;

public class playscript : MonoBehaviour {

	public GUIText scoret;
	public Canvas c;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if (Input.touches.Length <= 0) {
			
			
			
		} else { 
			for (int i = 0; i < Input.touchCount; i++) {
				// Checks each touch against this button's GUITexture; a touch counts only in the
				// frame it begins.
				if (this.guiTexture.HitTest (Input.GetTouch (i).position)) {
					if (Input.GetTouch (i).phase == TouchPhase.Began) {

					} else {
						
						
					}
					
					
					
				}
			}
		}
		
		
	}
}
