// Stand-in for the Android activity and Google Play Games behind it: each call logs what it was asked.
using UnityEngine;

public static class U3dCallAndroid
{
	public static void showQuests (int kills)
	{
		Debug.Log ("Android: quests, kills " + kills);
	}
	public static void OpenDownload (string package)
	{
		Debug.Log ("Android: store page " + package);
	}
	public static void ShowAchievementsRequested (int level)
	{
		Debug.Log ("Android: achievements, level " + level);
	}
	public static void ShowLeaderboardsRequested (int score, int board)
	{
		Debug.Log ("Android: leaderboard " + board + ", score " + score);
	}
}
