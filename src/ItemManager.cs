using UnityEngine;

/// <summary>
/// Times the level in each game scene and keeps the best time of each scene and level.
/// </summary>
public class ItemManager : MonoBehaviour
{
	public static ItemManager Instance;

	private float currTime;

	void Awake()
	{
		Instance = this;
	}

	// Scaled time, so that a pause stops the count.
	void Update()
	{
		if (GameLastingData.IsPlaying)
			currTime += Time.deltaTime;
	}

	public void ResetTime()
	{
		currTime = 0;
	}

	public string ReadCurrentTime()
	{
		return FormatTime(currTime);
	}

	/// <summary>
	/// Saves the current time first when no best time is saved yet for this scene and level, or it is lower.
	/// </summary>
	public string ReadBestTime()
	{
		string key = string.Format("BestTime_{0}_{1}", GameLastingData.LastSelSceneIdx, GameLastingData.LastSelLevelIdx);
		if (!PlayerPrefs.HasKey(key) || currTime < PlayerPrefs.GetFloat(key))
			PlayerPrefs.SetFloat(key, currTime);
		return FormatTime(PlayerPrefs.GetFloat(key));
	}

	private static string FormatTime(float time)
	{
		return string.Format("{0:00}:{1:00}", (int)time / 60, (int)time % 60);
	}
}
