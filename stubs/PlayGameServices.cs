// Stand-in for the Play Game Services plug-in: sign-in always succeeds, and each leaderboard,
// kept in memory, holds the highest score submitted to it while signed in.
using System.Collections.Generic;

public enum GPGLeaderboardTimeScope { AllTime }

public static class PlayGameServices
{
	public static bool signedIn_;
	public static Dictionary<string, long> leaderboards = new Dictionary<string, long>();

	public static bool isSignedIn() { return signedIn_; }

	public static void authenticate() { signedIn_ = true; }

	public static void attemptSilentAuthentication() { signedIn_ = true; }

	public static void submitScore(string leaderboardId, long score)
	{
		long best;
		if (signedIn_ && (!leaderboards.TryGetValue(leaderboardId, out best) || score > best))
			leaderboards[leaderboardId] = score;
	}

	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope)
	{
		long best;
		leaderboards.TryGetValue(leaderboardId, out best);
		System.Console.WriteLine("leaderboard " + leaderboardId + ": " + best);
	}
}
