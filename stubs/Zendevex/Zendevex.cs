// Stand-in for the Zendevex sign-in and leaderboard SDK: sign-in is not rebuilt, the player signs in at once
// under the machine's user name, and the leaderboards are kept in memory for the run.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using zendevex.Core.Services.score;

namespace Zendevex {

	public class User {
		public string Nickname { get; private set; }

		internal User (string nickname) { Nickname = nickname; }

		static readonly User nobody = new User(string.Empty);
		internal static User signedIn;

		public static User Current { get { return signedIn ?? nobody; } }
		public static bool LoggedIn () { return signedIn != null; }
	}

	public static class I {
		static string appId;
		static bool signedInThisRun;
		static readonly Dictionary<string, List<Highscore>> boards = new Dictionary<string, List<Highscore>>();

		public static bool TimerLeaderboard { get; set; }
		public static bool IsLogoClickable { get; set; } = true;
		public static string GameName { get; set; } = "Your_GameName";

		public static void Initialize (string appId, bool debug) { I.appId = appId; }

		// The stand-in opens no window of its own.
		public static bool IsShowingGui () { return false; }

		public static void AutoLogin (Action<User, Exception> callback) {
			if (signedInThisRun)
				User.signedIn = User.signedIn ?? new User(Environment.UserName);
			callback(User.signedIn, User.signedIn == null ? new Exception("Nobody has signed in to " + appId + ".") : null);
		}

		public static void Login (Action<Exception> callback) { SignIn(callback); }
		public static void Register (Action<Exception> callback) { SignIn(callback); }

		static void SignIn (Action<Exception> callback) {
			User.signedIn = new User(Environment.UserName);
			signedInThisRun = true;
			if (callback != null)
				callback(null);
		}

		public static void Logout (Action<Exception> callback) {
			User.signedIn = null;
			if (callback != null)
				callback(null);
		}

		public static void Profile (Action<Exception> callback) {
			if (callback != null)
				callback(User.LoggedIn() ? null : new Exception("Nobody is signed in."));
		}

		static List<Highscore> Board (string name) {
			if (!boards.ContainsKey(name))
				boards[name] = new List<Highscore>();
			return boards[name];
		}

		// Keeps the signed-in player's best score: the smaller while TimerLeaderboard is set.
		public static void SubmitHighScore (int score, string leaderboard) {
			if (!User.LoggedIn())
				return;
			List<Highscore> board = Board(leaderboard);
			Highscore mine = board.FirstOrDefault(h => h.Nickname == User.Current.Nickname);
			if (mine == null) {
				mine = new Highscore { Pid = User.Current.Nickname, Nickname = User.Current.Nickname, Score = score };
				board.Add(mine);
			} else if (TimerLeaderboard ? score < mine.Score : score > mine.Score) {
				mine.Score = score;
			}
			mine.UpdatedAtDt = DateTime.Now;
			mine.RDate = mine.UpdatedAtReadable;
			Debug.Log("Score " + score + " submitted to " + leaderboard);
			ShowLeaderboard(leaderboard);
		}

		public static void ShowLeaderboard (string leaderboard) {
			List<Highscore> board = Board(leaderboard);
			board.Sort((a, b) => TimerLeaderboard ? a.Score.CompareTo(b.Score) : b.Score.CompareTo(a.Score));
			Debug.Log("Leaderboard " + leaderboard + ": " + board.Count + " entries");
			for (int i = 0; i < board.Count; i++) {
				board[i].Rank = i + 1;
				Debug.Log(board[i].Rank + ". " + board[i].Nickname + " " + board[i].Score);
			}
		}

		public static void Y8LogoClicked () {
			if (IsLogoClickable)
				BrandingScript.ClickedLogo();
		}
	}
}

namespace garvirel {}
