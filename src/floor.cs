/*
 * Ends a round when a crate tagged "blue" lands on this floor, and also handles the buttons on the
 * game-over canvas. On a hit it shows the score, saves a new best to "Hscore" and moves the stored
 * "NextLevel" index to the next level. It then runs endgame, which plays the effects, pauses the
 * game after one second, shows the canvas and any loaded interstitial. The round state lives in
 * main's static gamestatus and score, which this class reads and writes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class floor : MonoBehaviour {

    public Transform collisioeffect;
    public Transform scoreBoard;
    public EffectManager toucheffect;
    bool gameended;

    public Text score;
    public Text bestscore;

    public int te;
    float weight;

    public Canvas c;

    public Text playername;
	public GUIText scoret;
	private InterstitialAd interstitial;
	private BannerView bannerView;
	private AdRequest request;


	private float    speed = 40f;

	private string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
	private string adUnitIdI = "YOUR_INTERSTITIAL_AD_UNIT_ID";


	void Start () {

		
	}

	/// <summary>
	/// One AdRequest is built and reused for both loads; endgame only shows the interstitial if
	/// this load has finished by then.
	/// </summary>
	void Awake() {
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

		interstitial = new InterstitialAd(adUnitIdI);
		request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
		interstitial.LoadAd(request);

	}

    public void rateit()
    {
		Application.OpenURL ("market://details?id=com.meldevex.Crazybalance");
    }

	public void moregames()
	{
		Application.OpenURL("market://details?id=com.pelvedor.three");
	}

    /// <summary>
    /// A gamestatus of 2 means the round is waiting for its first tap, so it starts in place. Any
    /// other state reloads the scene, adds one to the "NextAdvert" counter and undoes the pause set
    /// by endgame.
    /// </summary>
    public void play()
    {
		 
			   if (main.gamestatus == 2) {
			main.gamestatus = 0; 
			scoret.enabled = true;
			scoret.text = "0";
		    } else {
			
			c.transform.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("NextAdvert", PlayerPrefs.GetInt ("NextAdvert") + 1);
			Application.LoadLevel (Application.loadedLevel);
			Time.timeScale = 1f;
			main.gamestatus = 0; 
		} 
	}


    //Add new Scores To leaderboard
    public void AddScores()
    {
       
            //Send the lastest score and players name to SaveHighScore() in highscoremanager
            highscoremanager._instance.SaveHighScore(playername.text, main.score);
           

    }

    public void CancelScoreWindow()
    {
       
        scoreBoard.gameObject.SetActive(false);
    }


    public void leaderboard()
    {
        googleservicescript.bupdate = true;
    }





    void OnCollisionEnter2D(Collision2D hit){


		if (hit.gameObject.tag == "blue") {
			score.text = "" + main.score;

			if (main.score > PlayerPrefs.GetInt ("Hscore")) {
				PlayerPrefs.SetInt ("Hscore", main.score);
			}

            bestscore.text = "" + PlayerPrefs.GetInt("Hscore");
			te = PlayerPrefs.GetInt ("NextLevel");


			// Cycles the level index through 0 to 6, so 3 becomes 4 and 6 becomes 0; main uses it
			// to index levels, so that array needs at least seven entries.
			if (te == 6) {
				te = 0;

			} else {

				te++;

			}


			// Only the round's first crate on the floor advances it.
			if (!gameended) {
				PlayerPrefs.SetInt ("NextLevel", te);
			}
           
            StartCoroutine (endgame (hit.transform));
			}

	}



	IEnumerator endgame(Transform hit){

		main.gamestatus = 1;
		Instantiate (collisioeffect,hit.position,transform.rotation);

		Destroy (hit.gameObject);

		// StartCoroutine runs endgame up to its first yield at once, so gameended is already true
		// before any later crate lands. Later crates only get the burst effect and are destroyed.
		if (!gameended) {

			gameended = true;
			EffectManager effect = (EffectManager)Instantiate (toucheffect);

			float camHalfHeight = Camera.main.orthographicSize;
			var temp = effect.transform.position;

			// Places the effect 5 units below the top edge of the camera view. For example, with
			// size 8 and the camera at (0, 20, -10), y becomes 23 and z becomes -1.
			temp.y = camHalfHeight - 5;

			temp.z = 9f;

			effect.transform.position = temp + Camera.main.transform.position;

			effect.PlayAnimation (0);


			// This wait must come before the pause, because WaitForSeconds counts scaled time and
			// would never finish once timeScale is 0.
			yield return new WaitForSeconds (1f);

			Time.timeScale = 0f;

            c.transform.gameObject.SetActive(true);

            if (main.score > PlayerPrefs.GetInt ("levelHS")) {

                  PlayerPrefs.SetInt ("levelHS", main.score);

							}


            if (interstitial.IsLoaded())
						{
							interstitial.Show();
						}

		}



    }

}
