/*
 * Reports a score to a leaderboard through Social.ReportScore and logs the outcome;
 * staticLeaderboardIdForScore holds a board id to pass in.
 */
using UnityEngine;

public class Leaderboard
{
	public static string staticLeaderboardIdForScore = "YOUR_LEADERBOARD_ID";

	public static void reportScore(int score, string leaderboardId)
	{
		Social.ReportScore(score, leaderboardId, success =>
		{
			Debug.Log("Score " + score + (success ? " reported to " : " not reported to ") + leaderboardId);
		});
	}
}
