/*
 * Runs the play scene. Start resets the score, builds the level prefab picked by the stored
 * "NextLevel" and signs in. Each frame it shows the score, spawns crates while playing, reads
 * input and adds background tiles. The static gamestatus is shared with floor: 2 means waiting for
 * a tap, 0 means playing and 1 means the round has ended.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi;

using GoogleMobileAds.Api;

public class main : MonoBehaviour {

	public Transform prefab;
	public Transform startpos;
	public Transform[] levels;
	public float spawnInterval = 2.5f;
	public static int gamestatus = 0;
	public static int starting;
	public static int score;

	public GUIText scoret;

	public Transform tap;

	public EffectManager getready;


	private float backdropThreshold;
	private float backdropY;

	//Backgrounds
	public Transform backpic;

	private InterstitialAd interstitial;
	private BannerView bannerView;
	private AdRequest request;

	string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
	string adUnitIdI = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	
	// Use this for initialization

    void Start () {
		//Activate it
		PlayGamesPlatform.Activate ();	

		score = 0;
		backdropThreshold = 12;

		int level = PlayerPrefs.GetInt ("NextLevel");
		Debug.Log (level);
		// The index comes from floor's 0 to 6 cycle; on a first run the key is missing and GetInt
		// gives 0.
		Instantiate (levels[level]);

        Social.localUser.Authenticate((bool success) => {
            if(success) {
            } else {

            }
        });
    }

    


void Awake() {
	if (starting == 0) {
			scoret.enabled = false;
			gamestatus = 2;
	}

	}

    



    // Update is called once per frame
    void Update () {

		scoret.text = "" + score;

		if ( gamestatus == 0) {

			//Start spawning obstacles.
			spawn();

		}



		control ();

		background ();
	}

	void background()
	{


		// Each time the camera rises past the threshold, a tile is placed 12 above the last one
		// and the threshold rises by 12. With the camera at 12.5, a tile goes at y 12 and the next
		// threshold is 24.
		if (Camera.main.transform.position.y> backdropThreshold) {
			backdropY+=12;
						Instantiate (backpic,new Vector2(0,backdropY),transform.rotation);
						
						backdropThreshold+=12f;
					}


	}

    public void showleaderboard() 
    {

        Social.ReportScore(PlayerPrefs.GetInt("Hscore"), "YOUR_SECOND_LEADERBOARD_ID" ,(bool success) => {
        });

        Social.ShowLeaderboardUI();
    }

	void control()
	{

		// A right click, or any touch that begins, starts the round only while waiting (state 2);
		// the tap prompt is destroyed then, so this runs once per scene.
		if (Input.GetKeyDown(KeyCode.Mouse1) && gamestatus == 2)
		{

			Destroy(tap.gameObject);
			gamestatus = 0;
			scoret.enabled = true;
			getready.PlayAnimation(0f);

        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }


        if (Input.touches.Length <= 0) {
			
			
			
		} else { 
			for (int i = 0; i < Input.touchCount; i++) {
				if (Input.GetTouch (i).phase == TouchPhase.Began && gamestatus==2) {
					Destroy(tap.gameObject);
					gamestatus = 0;
					scoret.enabled = true;
					getready.PlayAnimation(0f);




				} else {
					
					
				}
				
				
				
			}
		}




	}
	
	void spawn () {


		// Counts down by frame time so crates come at a steady rate; the first wait uses the
		// inspector value, and each later one uses 2.5 seconds.
		spawnInterval -= Time.deltaTime;
		
		if (spawnInterval < 0) {



			Transform crate = Instantiate (prefab) as Transform;
		
			crate.position = startpos.position;
			
		
			
			spawnInterval = 2.5f;
				}
	}

}
