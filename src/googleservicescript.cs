/*
 * Each frame, checks static flags set by the button scripts and carries out the matching Play
 * Games action. A set login flag starts sign-in. A set bupdate or lbshow flag reports the stored
 * "Hscore" and opens the leaderboard if the report succeeds; lbshow also tries to sign in again
 * when the report fails. Every flag is cleared in the frame it is read, and requests made while
 * signed out are dropped.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.OurUtils;

using UnityEngine.SocialPlatforms;


public class googleservicescript : MonoBehaviour {
	public static bool login = false;
	public static bool bupdate;
	public static bool lbshow;
	string leaderboard = "YOUR_LEADERBOARD_ID";

	// Use this for initialization

	void Start () {

        //Activate it
        PlayGamesPlatform.Activate ();

	}




	
	// Update is called once per frame
	void Update () {


		if (login) {
			Social.localUser.Authenticate((bool success) => {
				if (success) {
					Debug.Log("You've successfully logged in");
				} else {
					Debug.Log("Login failed for some reason");
				}
			});
			// Cleared straight after starting the asynchronous sign-in, so the attempt is not
			// repeated every frame while the callback is still pending.
			login = false;
	
		}


		if (bupdate == true) {

		

			if(Social.localUser.authenticated)
			{

                Social.ReportScore(PlayerPrefs.GetInt("Hscore"), this.leaderboard,(bool success) => {
                    if(success) {
                        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
                    } else {

                    }
                });
			} else {
				
			}

			bupdate=false;

		}

		if (lbshow == true) {

			if(Social.localUser.authenticated)
			{

                Social.ReportScore(PlayerPrefs.GetInt("Hscore"), this.leaderboard,(bool success) => {
                    if(success) {
                        ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
                    } else {
		              // A failed report leads to one more sign-in attempt, and the leaderboard
		              // opens only if that attempt succeeds.
		              Social.localUser.Authenticate((bool signedIn) => {
		                if (signedIn) {
                           ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
		                } else {
		                    Debug.Log("Login failed for some reason");
		                }
                      });

                    }
                });

			} else {

			}
					
			lbshow=false;
		}

	}
}
