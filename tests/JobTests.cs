/*
 * Drives the player through xUnit, checking the screen text, the console log, saved PlayerPrefs
 * and object state after each job. All engine state is static, so each test empties PlayerPrefs,
 * sends the console to its own log and boots the player anew, and the assembly turns off parallel
 * test runs. Play boots and goes on into Scene1's first level; Run feeds command lines and returns
 * the screen after the last.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/JOBS.md, then the rules they rest on, all through the player's scenes and commands.
public class JobTests
{
	readonly StringWriter log = new StringWriter();

	public JobTests()
	{
		// PlayerPrefs live in memory across tests and Engine.Reset leaves them, so they are
		// emptied here before any test sets its own.
		PlayerPrefs.DeleteAll();
		System.Console.SetOut(log);
	}

	static string Run(params string[] lines)
	{
		string screen = null;
		foreach (string line in lines)
			screen = Player.Run(line);
		return screen;
	}

	static string Play(params string[] lines)
	{
		Player.Boot();
		// Menu, scene list, Scene1 (scene index 0), Level1; Run's frame after the last press
		// applies the load of build index 1, so later lines run in Scene1.
		return Run(new[] { "press btnPlay", "press Scene1", "press Level1" }.Concat(lines).ToArray());
	}

	static bool Shows(PanelBase panel) => panel.gameObject.activeInHierarchy;

	static AudioSource Music => SoundManagerSingle.Instance.GetComponent<AudioSource>();

	[Fact]
	public void MenuStartHandsOverThePackageAndAppliesTheSavedController()
	{
		// Saved before Boot so the menu's start reads it.
		GameLastingData.ControllerTypeIdx = 1;
		Player.Boot();
		AdsStart first = AdsStart.Instance;
		Assert.Equal("com.truck.drive.cargo3d", GameAdsManager.Package);
		Assert.IsType<GameInterfaceImp>(GameAdsManager.Interface);
		Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.Contains("start ad", log.ToString());
		Assert.Equal("MenuMusic", Music.clip.name);

		Run("press btnPlay", "press Scene1", "press Level1");
		// Loading Scene1 builds a second AdsStart; only the first may remain.
		Assert.Same(first, Object.FindObjectsOfType<AdsStart>().Single());
	}

	[Fact]
	public void MainMenuButtons()
	{
		Player.Boot();
		Assert.Contains("[btnYes]", Run("press btnExit"));
		Assert.DoesNotContain("[btnYes]", Run("press btnNo"));
		Assert.DoesNotContain("ShareTitle", Run("press btnMore"));
		Run("press btnShareGame1", "press btnIcon2", "press btnDialogClose", "press btnRate", "press btnShare", "press btnExit", "press btnYes");
		foreach (string said in new[] { "open market://details?id=com.moto.traffic.fungame3d", "open market://details?id=com.racing.traffic.gamesim3d",
			"rate market://details?id=com.truck.drive.cargo3d", "share market://details?id=com.truck.drive.cargo3d", "quits" })
			Assert.Contains(said, log.ToString());
		Assert.Contains("SettingPanel", Run("press btnDialogClose", "press btnSet"));
		string play = Run("press btnClose", "press btnPlay");
		Assert.Contains("SelScenePanel", play);
		Assert.DoesNotContain("MainPanel", play);
	}

	[Fact]
	public void SettingsShowSaveAndApply()
	{
		GameLastingData.BGMVolume = 0.25f;
		Player.Boot();
		// Unmuted music shows as BGMToggle on.
		Assert.Contains("BGMToggle on BGMSlider 0.25", Run("press btnSet"));
		// Each set changes a value, so each raises onValueChanged; setting the value already held
		// would raise nothing.
		Run("set BGMToggle off", "set SFXSlider 0.5", "set ControllerTypeDropdown 2");
		Assert.True(GameLastingData.BGMMute);
		Assert.True(Music.mute);
		Assert.Equal(0.5f, SoundManagerSingle.Instance.AudioVolume);
		Assert.Equal(2, GameLastingData.ControllerTypeIdx);
		Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.DoesNotContain("SettingPanel", Run("press btnClose"));
	}

	[Fact]
	public void SoundManagerLivesThroughLoadsAndPlays()
	{
		GameLastingData.BGMVolume = 0.5f;
		GameLastingData.SFXMute = true;
		Play();
		SoundManagerSingle sound = SoundManagerSingle.Instance;
		// One sound manager remains after the load into Scene1.
		Assert.Same(sound, Object.FindObjectsOfType<SoundManagerSingle>().Single());
		Assert.Equal(0.5f, sound.MusicVolume);
		Assert.True(Music.loop && Music.isPlaying);
		Assert.Equal("GameMusic", Music.clip.name);
		sound.PlayEffect("GameMusic");
		// Volume 1 is SFXVolume's default, and the test expects muted from the SFXMute saved
		// before Play.
		Assert.Contains("Sound plays once: GameMusic, volume 1, muted", log.ToString());
		sound.StopMusic();
		Assert.False(Music.isPlaying);
	}

	[Fact]
	public void PlayBgLeavesTheMusicAloneForTheSameOrAMissingClip()
	{
		Player.Boot();
		SoundManagerSingle.Instance.PlayBg("MenuMusic");
		SoundManagerSingle.Instance.PlayBg("NoSuchClip");
		// One Sound loops line only, from the menu's start: neither the clip already playing nor a
		// missing one restarts the music.
		Assert.Single(log.ToString().Split('\n'), line => line.StartsWith("Sound loops"));
		Assert.Equal("MenuMusic", Music.clip.name);
		Assert.True(Music.isPlaying);
	}

	[Fact]
	public void ChoosingASceneSavesAndMarksItAndOpensTheLevels()
	{
		Player.Boot();
		// After the header, the first panel showing must be the level panel.
		Assert.StartsWith("SelLevelPanel", Run("press btnPlay", "press Scene3").Split('\n')[1]);
		Assert.Equal(2, GameLastingData.LastSelSceneIdx);
		Assert.True(UIManager.Instance.SelScenePanel.GetComponentsInChildren<SceneItem>(true)[2].SelectObj.activeSelf);
	}

	[Fact]
	public void ChoosingAnUnlockedLevelLoadsItsGameScene()
	{
		// Levels 0 and 1 unlocked, so Level2 can be pressed and Level3 is locked; scene index 1 is
		// Scene2.
		GameLastingData.MaxPlayLevelIdx = 1;
		GameLastingData.LastSelSceneIdx = 1;
		Player.Boot();
		string levels = Run("press btnPlay", "press Scene2");
		Assert.Contains("[Level2] Title \"Lv. 2\" [Level3 locked] Title \"Lv. 3\"", levels);
		Assert.Contains("Level3 can't be pressed", Run("press Level3"));
		// Pressed outside Run, so no frame passes and the loading panel shows before the load
		// takes effect.
		Object.FindObjectsOfType<Button>().Single(b => b.name == "Level2").Press();
		Assert.True(Shows(UIManager.Instance.LoadingPanel));
		Assert.True(UIManager.Instance.SelLevelPanel.GetComponentsInChildren<LevelItem>(true)[1].SelectObj.activeSelf);
		// wait 0.125 is one frame, Run's own, which applies the load of build index 2.
		Assert.Contains("-- Scene2", Run("wait 0.125"));
		Assert.Equal(1, GameLastingData.LastSelLevelIdx);
	}

	[Fact]
	public void PlayShowsTheCoinsAndPauses()
	{
		GameLastingData.TotalCoin = 7;
		Assert.Contains("TotalCoin \"7\"", Play());
		Assert.Equal("GameMusic", Music.clip.name);
		string paused = Run("press btnPause");
		Assert.Contains("pause ad", log.ToString());
		Assert.Contains("PausePanel", paused);
		Assert.Contains("play frozen", paused);
	}

	[Fact]
	public void PauseResumeHomeAndRestart()
	{
		Play("call OnClickPause");
		Assert.False(Shows(UIManager.Instance.PlayPanel));
		Run("press btnResume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shows(UIManager.Instance.PlayPanel));
		Assert.False(Shows(UIManager.Instance.PausePanel));
		Assert.Contains("LosePanel", Run("call OnGameLose"));
		Assert.DoesNotContain("LosePanel", Run("press btnRestart"));
		Assert.True(GameLastingData.IsPlaying);
		string home = Run("press btnPause", "press btnHome");
		// Home loads the menu with the scene list showing and Scene1, index 0, marked.
		Assert.Equal("SelScenePanel: [Scene1] (marked) [Scene2] [Scene3]\n", home.Split('\n', 2)[1]);
		Assert.False(GameLastingData.IsPlaying);
	}

	[Fact]
	public void LevelTimeCountsWhilePlayingFromZeroAndKeepsTheBest()
	{
		// The five paused seconds add nothing, as deltaTime is 0 at time scale 0, and FormatTime
		// drops fractions of a second.
		Play("wait 3", "press btnPause", "wait 5", "press btnResume");
		Assert.Equal("00:03", ItemManager.Instance.ReadCurrentTime());
		Run("press btnPause", "press btnRestart", "wait 2", "call OnGameSuccess");
		// After the restart the time counts from 0, so about 2 s is saved as best; the retry's 4 s
		// show as the time while the best stays, since ReadBestTime keeps the lower.
		Assert.Contains("CurrSceneLevelTime \"00:04\" CurrSceneLevelBestTime \"00:02\"", Run("press btnRetry", "wait 4", "call OnGameSuccess"));
	}

	[Fact]
	public void ScoreCountsOneACallFromZero()
	{
		Play("call AddOneScore", "call AddOneScore");
		Assert.Equal(2, GameLastingData.CurrSceneLevelScore);
		Run("press btnPause", "press btnRestart");
		Assert.Equal(0, GameLastingData.CurrSceneLevelScore);
	}

	[Fact]
	public void SuccessUnlocksTheNextLevelAndShowsTheSummary()
	{
		GameLastingData.TotalCoin = 3;
		// The test expects 25 points to earn 2 coins, added to the 3 saved.
		string screen = Play(Enumerable.Repeat("call AddOneScore", 25).Append("call OnGameSuccess").ToArray());
		Assert.Contains("CurrLevelText \"Level : 1\"", screen);
		Assert.Contains("CurrGetCoin \"2\" CurrLevelTotalScore \"25\"", screen);
		Assert.Contains("play frozen", screen);
		Assert.Equal(5, GameLastingData.TotalCoin);
		Assert.Equal(1, GameLastingData.MaxPlayLevelIdx);
	}

	[Fact]
	public void SuccessAtTheLastLevelShowsThePassPanelAndAReplayUnlocksNothing()
	{
		// All five levels unlocked, so a success can unlock nothing more.
		GameLastingData.MaxPlayLevelIdx = GameLastingData.MaxLevelNum - 1;
		Assert.Contains("SuccessPanel", Play("call OnGameSuccess"));
		// btnExit leads back to the menu, and Level5 is the last level, index 4.
		string screen = Run(new[] { "press btnExit", "press btnPlay", "press Scene1", "press Level5" }
			.Concat(Enumerable.Repeat("call AddOneScore", 10)).Append("call OnGameSuccess").ToArray());
		Assert.Contains("PassLevelPanel", screen);
		Assert.DoesNotContain("SuccessPanel", screen);
		Assert.Equal(GameLastingData.MaxLevelNum - 1, GameLastingData.MaxPlayLevelIdx);
		Assert.Equal(1, GameLastingData.TotalCoin);
	}

	[Fact]
	public void SuccessButtons()
	{
		Play("call OnGameSuccess", "press btnRank");
		Assert.Contains("Leaderboard: level 2, scene 1", log.ToString());
		// Next level reloads Scene1 with level index 1 and the time scale back at 1.
		Assert.Contains("-- Scene1", Run("press btnNextLevel"));
		Assert.Equal(1, GameLastingData.LastSelLevelIdx);
		Assert.Equal(1, Time.timeScale);
		Run("call OnGameSuccess", "press btnRetry");
		Assert.Equal(1, GameLastingData.LastSelLevelIdx);
		Assert.Contains("-- Menu", Run("call OnGameSuccess", "press btnExit"));
	}

	[Fact]
	public void NextLevelIsCappedAtTheHighestUnlocked()
	{
		Play("call OnGameSuccess");
		GameLastingData.LastSelLevelIdx = 3;
		Run("press btnNextLevel");
		Assert.Equal(1, GameLastingData.LastSelLevelIdx);
	}

	[Fact]
	public void LossComesTwoSecondsOfPlayLaterOrAtOnce()
	{
		// The test expects the loss to wait two seconds of play, with play already stopped at 1.5
		// s.
		Assert.DoesNotContain("LosePanel", Play("call OnLost", "wait 1.5"));
		Assert.False(GameLastingData.IsPlaying);
		// Play time so far is 0.125 + 1.5 s; the paused 3 s add nothing at time scale 0, and
		// resuming plus 0.5 s brings it to 2.25.
		Assert.DoesNotContain("LosePanel", Run("press btnPause", "wait 3"));
		Assert.Contains("LosePanel", Run("press btnResume", "wait 0.5"));
		Assert.Contains("LosePanel", Play("call OnGameLose"));
	}

	[Fact]
	public void PopMessageOpensAnewEvenWhenShowing()
	{
		Player.Boot();
		Run("message First");
		// A second message replaces the first while the panel shows.
		Assert.Contains("PopPanel: [btnClose] Message \"Second\"", Run("message Second"));
		Assert.DoesNotContain("PopPanel", Run("press btnClose"));
	}

	[Fact]
	public void ReplayClearsNewBest()
	{
		Player.Boot();
		Animator animator = UIManager.Instance.GetComponent<Animator>();
		animator.SetBool("newBest", true);
		Run("call Replay");
		Assert.False(animator.GetBool("newBest"));
	}
}
