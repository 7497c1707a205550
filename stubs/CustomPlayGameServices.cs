// Stand-in for the sign-in and leaderboard service (Google Play Games in the store build):
// signs in at once, keeps the best score submitted, and prints the leaderboard when shown.
using UnityEngine;

public static class CustomPlayGameServices
{
	public static int bestScore;
	private static bool signedIn;

	public static bool IsSignedIn() { return signedIn; }

	public static void SignIn()
	{
		signedIn = true;
		Engine.Print("signed in to the game services");
	}

	public static void SubmitScore(int score)
	{
		if (score > bestScore) bestScore = score;
	}

	public static void ShowLeaderboard() { Engine.Print("leaderboard: best score " + bestScore); }
}
