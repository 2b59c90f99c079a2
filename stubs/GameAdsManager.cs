// Stand-in for the ad and store services (GameAdsManager, GameInterface, GameInterfaceImp): no ad is shown
// and nothing is paid; each call logs what the real services would do.
using UnityEngine;

public static class GameAdsManager
{
	public static string Package { get; private set; }
	public static GameInterface Interface { get; internal set; }

	static string StorePage(string package) => "market://details?id=" + package;

	public static void SetPackage(string package)
	{
		Package = package;
		Debug.Log("Ads: this game's package is " + package);
	}

	public static void GameStart() => Debug.Log("Ads: the start ad would show");
	public static void GamePause() => Debug.Log("Ads: the pause ad would show");
	public static void RateGame() => Debug.Log("Store: rate " + StorePage(Package));
	public static void ShareOther() => Debug.Log("Store: share " + StorePage(Package));
	public static void OpenDownload(string package) => Debug.Log("Store: open " + StorePage(package));
	public static void ShowLeaderboardsRequested(int level, int scene) => Debug.Log($"Leaderboard: level {level}, scene {scene}");
}

public interface GameInterface
{
	void SetInterface(GameInterface gameInterface);
}

// The game's callback object, which the ad services call back.
public class GameInterfaceImp : GameInterface
{
	public void SetInterface(GameInterface gameInterface)
	{
		GameAdsManager.Interface = gameInterface;
		Debug.Log("Ads: the game's callbacks are handed over");
	}
}
