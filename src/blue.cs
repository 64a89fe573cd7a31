using UnityEngine;

public class blue : MonoBehaviour {
	public bool isactive;
	public bool falling=true;
	public bool grounded=false;
	public bool onFocus;
	public float speed=100f;
	public Transform effect;
	public AudioClip cratehit;
	// Use this for initialization
	void Start () {
		// Gravity stays off so the crate slides in sideways under move's force until it is
		// dropped.
		rigidbody2D.gravityScale = 0;
	}
	
	// Update is called once per frame
	void Update () {


		if(isactive==false){
			move ();
		}else if(falling){
			Vector2 vel = rigidbody2D.velocity;
			vel.x=0;
			rigidbody2D.velocity =vel;
			rigidbody2D.gravityScale = 1;
			falling=false;
		}

		controls ();
		checkpos ();
	}
	//if touching the ground


	void OnCollisionEnter2D(Collision2D hit)
	{
		// Only the first contact scores, unless it is the floor; later contacts take the crate out
		// of focus.
		if(grounded==false){
			Debug.Log (transform.name);
			if(transform.position.y>1){
				onFocus=true;
			}
			grounded=true;
			if(hit.gameObject.GetComponent<floor>()==null){
				main.score++;
			}
	
		}else{
			onFocus=false;
		}
		ContactPoint2D contact = hit.contacts[0];
		Quaternion rot = Quaternion.FromToRotation( Vector3.up, contact.normal );
		Vector3 pos = contact.point;
		Instantiate( effect, pos, rot );
		audio.PlayOneShot(cratehit);
		
	}
	void checkpos(){
		//if waiting for hittin the ground and focus on the tower
		if (isactive==false) {
				// Crates pushed past x = -4.5 without being dropped are removed.
				if(transform.position.x<-4.5)
				Destroy (gameObject);
		}else if(onFocus){
			
			if(transform.position.y>1){
				// The target only ever rises here, so lower landings never pull it down.
				if(followpoint.target.y<transform.position.y){
					followpoint.target=transform.position;
				}
			}
		}
	}
	//when clicked
	void controls(){
			if(Input.GetKeyDown(KeyCode.Space)){
			float cameraHeight = Camera.main.orthographicSize;
			float cameraWidth = Camera.main.aspect * cameraHeight;
				if(!isactive){
					// A drop counts only inside the view's half-width, aspect × orthographicSize
					// (16:9, size 5 gives ±8.89), which relies on the camera staying at x = 0.
					if(transform.position.x<cameraWidth && transform.position.x > -cameraWidth){
				
				isactive=true;
					}
				}
			}
			if (Input.touches.Length > 0)
			{
				for (int i = 0; i < Input.touchCount; ++i) {
					if (Input.GetTouch(i).phase == TouchPhase.Began) {
						float cameraHeight = Camera.main.orthographicSize;
						float cameraWidth = Camera.main.aspect * cameraHeight;
						Debug.Log (cameraWidth);
						if(!isactive){
							if(transform.position.x<cameraWidth && transform.position.x > -cameraWidth){
								
								isactive=true;
							}
						}
					}
				}
			}
	}
	// make the box move into the scene
	void move(){
		rigidbody2D.AddForce(Vector2.right *-speed);
		
	}

}
