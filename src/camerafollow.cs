using UnityEngine;

public class camerafollow : MonoBehaviour {
	Vector3 offset; 
	public Transform player; 
	public Transform wallL;
	public Transform wallR;
	public Transform startPos;
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 camPos = player.transform.position;
		// Only height follows the player; z = -10 keeps the camera in front of the sprites.
		camPos.x = 0;
		camPos.z = -10;
		transform.position = camPos;
		placeedges ();
	}
	void placeedges(){

		//add left and right walls
		float cameraHeight = Camera.main.orthographicSize;
		float cameraWidth = Camera.main.aspect * cameraHeight;
		// Adding z = 10 to the camera's -10 puts the walls at z = 0, on the view edges one unit
		// below its centre.
		Vector3 bottomLeft = new Vector3 (-cameraWidth, -1f, 10) + Camera.main.transform.position;
		Vector3 bottomRight = new Vector3 (cameraWidth, -1, 10) + Camera.main.transform.position;
		Vector3 start = new Vector3 (4, cameraHeight, 10) + Camera.main.transform.position;
		// Spawn point sits 4 units right of centre and 2 below the top edge.
		start.y -= 2;
		wallL.transform.position = bottomLeft; // shift transform
		wallR.transform.position = bottomRight; // shift transform
		startPos.transform.position = start; // shift transform



	}
}
