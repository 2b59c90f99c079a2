using UnityEngine;

/// <summary>
/// The game's data: saved through PlayerPrefs, but for IsPlaying and CurrSceneLevelScore, which last the run.
/// </summary>
public static class GameLastingData
{
	// The number of levels of a scene.
	public const int MaxLevelNum = 5;

	public static int CurrSceneLevelScore;

	private static bool isPlaying;

	// Play begins, a restart too, when this is set; the level's time then counts from 0.
	public static bool IsPlaying
	{
		get { return isPlaying; }
		set
		{
			isPlaying = value;
			if (value && ItemManager.Instance)
				ItemManager.Instance.ResetTime();
		}
	}

	public static int ControllerTypeIdx
	{
		get { return PlayerPrefs.GetInt("ControllerTypeIdx"); }
		set { PlayerPrefs.SetInt("ControllerTypeIdx", value); }
	}

	public static int TotalCoin
	{
		get { return PlayerPrefs.GetInt("TotalCoin"); }
		set { PlayerPrefs.SetInt("TotalCoin", value); }
	}

	public static int LastSelSceneIdx
	{
		get { return PlayerPrefs.GetInt("LastSelSceneIdx"); }
		set { PlayerPrefs.SetInt("LastSelSceneIdx", value); }
	}

	public static int LastSelLevelIdx
	{
		get { return PlayerPrefs.GetInt("LastSelLevelIdx"); }
		set { PlayerPrefs.SetInt("LastSelLevelIdx", value); }
	}

	public static int MaxPlayLevelIdx
	{
		get { return PlayerPrefs.GetInt("MaxPlayLevelIdx"); }
		set { PlayerPrefs.SetInt("MaxPlayLevelIdx", value); }
	}

	// The sound settings are also handed to the sound manager, which applies later changes only
	// through its Update methods.
	public static bool BGMMute
	{
		get { return PlayerPrefs.GetInt("BGMMute") == 1; }
		set
		{
			PlayerPrefs.SetInt("BGMMute", value ? 1 : 0);
			if (SoundManagerSingle.Instance)
				SoundManagerSingle.Instance.UpdateBGMMute(value);
		}
	}

	public static bool SFXMute
	{
		get { return PlayerPrefs.GetInt("SFXMute") == 1; }
		set
		{
			PlayerPrefs.SetInt("SFXMute", value ? 1 : 0);
			if (SoundManagerSingle.Instance)
				SoundManagerSingle.Instance.UpdateSFXMute(value);
		}
	}

	public static float BGMVolume
	{
		get { return PlayerPrefs.GetFloat("BGMVolume", 1); }
		set
		{
			PlayerPrefs.SetFloat("BGMVolume", value);
			if (SoundManagerSingle.Instance)
				SoundManagerSingle.Instance.UpdateBGMVolume(value);
		}
	}

	public static float SFXVolume
	{
		get { return PlayerPrefs.GetFloat("SFXVolume", 1); }
		set
		{
			PlayerPrefs.SetFloat("SFXVolume", value);
			if (SoundManagerSingle.Instance)
				SoundManagerSingle.Instance.UpdateSFXVolume(value);
		}
	}
}
