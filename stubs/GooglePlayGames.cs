// Stand-in for the games-services plug-in: sign-in always succeeds, reported scores are kept per board,
// and each step prints the line a player would see.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.OurUtils { }
namespace GooglePlayGames.BasicApi { }

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static PlayGamesPlatform Instance = new PlayGamesPlatform ();
		public Dictionary<string, long> scores = new Dictionary<string, long> ();
		public bool authenticated { get; private set; }
		public ILocalUser localUser => this;

		public static void Activate () => Social.Active = Instance;

		public void Authenticate (Action<bool> callback) {
			authenticated = true;
			Console.WriteLine ("signed in");
			callback (true);
		}

		public void ReportScore (long score, string board, Action<bool> callback) {
			if (authenticated) {
				scores[board] = score;
				Console.WriteLine ("score " + score + " reported to " + board);
			}
			callback (authenticated);
		}

		public void ShowLeaderboardUI () => Console.WriteLine ("leaderboard UI shown");
		public void ShowLeaderboardUI (string board) => Console.WriteLine ("leaderboard shown: " + board);
	}
}
