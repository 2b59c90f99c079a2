/// <summary>
/// Keeps app package names and ad, analytics and Chartboost identifiers as static members shared by
/// the whole program, with no logic of its own.
/// </summary>
public class AdsIds
{
    /// <summary>
    /// A const value is copied into each caller when it is compiled, so changing these means
    /// rebuilding those callers.
    /// </summary>
    public const string game1 = "com.shooter.stickman.ss";
    public const string game2 = "com.balance.ball.bb";

    /// <summary>
    /// These are plain static fields, not const, so code can reassign them at run time and later
    /// reads see the new value.
    /// </summary>
    public static string admobBannerId = "YOUR_ADMOB_BANNER_ID";
    public static string admobFullId = "YOUR_ADMOB_INTERSTITIAL_ID";
    public static string admobRewardId = "YOUR_ADMOB_REWARDED_ID";

    public static string unityId = "YOUR_UNITY_ADS_GAME_ID";

    public static string googleAnalysisId = "UA-00000-0";
    public static string chartboostAppId = "YOUR_CHARTBOOST_APP_ID";
    public static string chartboostAppSign = "YOUR_CHARTBOOST_APP_SIGNATURE";
}
