// The start: a console player that does the engine's part on the stand-ins in stubs/. It builds the
// objects that the scene files would hold, runs frames, does what each typed command says as a player
// would, and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Assets.CurrProjects.Script.Panel;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Holds no state: objects, time, scene and saved data live in the static stubs, which Boot resets
/// and Run moves on.
/// </summary>
public static class Player
{
	/// <summary>
	/// Each frame adds this many seconds times the time scale, so at scale 0 time stands still;
	/// wait counts in these frames.
	/// </summary>
	public const float FrameTime = 0.125f;
	public const int SceneCount = 3;

	public static void Main()
	{
		Boot();
		Console.Write(Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.Write(Run(line));
	}

	// The engine starts: the build's scene list, then the menu scene, build index 0.
	public static void Boot()
	{
		// Lets a second Boot, as each test makes, start with no objects, handlers or time;
		// PlayerPrefs are not cleared, so saved data lasts across boots.
		Engine.Reset();
		SceneManager.buildScenes = new[] { "Menu" }.Concat(Enumerable.Range(1, SceneCount).Select(i => "Scene" + i)).ToArray();
		// Added after Reset clears the event, so there is one handler; every later load, the
		// game's own too, builds its scene.
		SceneManager.sceneLoaded += scene => Build(scene.buildIndex);
		// LoadScene only notes the index; the frame applies it, building the menu, then runs Start
		// and Update.
		SceneManager.LoadScene(0);
		Engine.Frame(FrameTime);
	}

	// One command, then a frame; returns what the command said and the screen.
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		string said;
		try
		{
			// Only unreadable input is caught: "set BGMToggle" indexes past the split, and a bad
			// number or toggle word throws FormatException; other exceptions leave Run.
			said = Do(words[0], arg);
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			said = "Can't read: " + line;
		}
		// A frame follows every command, failed ones too, so a load the command asked for shows in
		// the screen.
		Engine.Frame(FrameTime);
		return (said == null ? "" : said + "\n") + Screen();
	}

	static string Do(string command, string arg)
	{
		switch (command)
		{
			case "press":
				// Hidden objects are skipped, so a button under a closed panel gives No button;
				// btnClose and btnExit each sit on two panels, and the first showing one wins.
				Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == arg);
				if (button == null)
					return "No button " + arg + " shows";
				return button.Press() ? null : arg + " can't be pressed";
			case "set":
				string[] nameValue = arg.Split(' ');
				Selectable control = Object.FindObjectsOfType<Selectable>().FirstOrDefault(c => c.name == nameValue[0]);
				if (control is Toggle toggle)
					toggle.isOn = nameValue[1] == "on" ? true : nameValue[1] == "off" ? false : throw new FormatException();
				else if (control is Slider slider)
					slider.value = float.Parse(nameValue[1], CultureInfo.InvariantCulture);
				else if (control is Dropdown dropdown)
					dropdown.value = int.Parse(nameValue[1]);
				else
					return "No control " + nameValue[0] + " shows";
				return null;
			case "wait":
				// Run adds a frame after Do, so this makes the rest: wait 3 is 24 frames, 23 here;
				// under half a frame rounds to 0, leaving only Run's one.
				int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FrameTime);
				for (int i = 1; i < frames; i++)
					Engine.Frame(FrameTime);
				return null;
			case "call":
				// Only a public, parameterless instance method of UIManager is found, such as
				// OnClickPause.
				MethodInfo method = typeof(UIManager).GetMethod(arg, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
				if (method == null)
					return "No UIManager method " + arg;
				method.Invoke(UIManager.Instance, null);
				return null;
			case "message":
				UIManager.Instance.PopPanel.ShowMessage(arg);
				return null;
		}
		return command == "" ? "Empty line" : "Unknown command: " + command + " (press, set, wait, call, message)";
	}

	// Each panel that shows, with its texts, controls and buttons, locked and marked ones said so.
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "-- {0}, time {1:0.###}{2}\n",
			SceneManager.GetActiveScene().name, Time.time, Time.timeScale == 0 ? ", play frozen" : ""));
		// Only showing panels, in the order Build made them.
		foreach (PanelBase panel in UIManager.Instance.GetComponentsInChildren<PanelBase>())
		{
			screen.Append(panel.name + ":");
			// Depth first, each object's components before its children's; only the kinds below
			// print, and a Marked object's Transform only while it shows.
			foreach (Component part in panel.GetComponentsInChildren<Component>())
				screen.Append(part switch
				{
					Button b => " [" + b.name + (b.interactable ? "]" : " locked]"),
					Text t => " " + t.name + " \"" + t.text + "\"",
					Toggle t => " " + t.name + (t.isOn ? " on" : " off"),
					Slider s => " " + s.name + " " + s.value.ToString(CultureInfo.InvariantCulture),
					Dropdown d => " " + d.name + " " + d.value,
					Transform m when m.name == "Marked" => " (marked)",
					_ => ""
				});
			screen.Append('\n');
		}
		return screen.ToString();
	}

	// The objects of a scene, as its scene file would hold them; a game scene's level begins at once.
	static void Build(int buildIndex)
	{
		Make("AdsStart", null).AddComponent<AdsStart>();
		Make("SoundManager", null).AddComponent<SoundManagerSingle>();
		// Built inactive so no panel or UIManager wakes before its buttons, parts and fields
		// exist; SetActive(true) below wakes UIManager and the open panel, and closed panels wake
		// when first shown.
		GameObject ui = Make("UI", null, false);
		ui.AddComponent<Animator>();
		UIManager manager = ui.AddComponent<UIManager>();

		MainPanel main = Panel<MainPanel>(ui, buildIndex == 0, "btnPlay", "btnSet", "btnExit", "btnMore", "btnRate", "btnShare");
		main.exitDiagle = Make("Dialog", main.gameObject, false);
		main.ShareTitle = Add<Text>("ShareTitle", main.exitDiagle).gameObject;
		main.ShareTitle.GetComponent<Text>().text = "Exit the game?";
		main.BtnYes = Add<Button>("btnYes", main.exitDiagle).gameObject;
		main.BtnNo = Add<Button>("btnNo", main.exitDiagle).gameObject;
		foreach (string name in new[] { "btnDialogClose", "btnIcon1", "btnShareGame1", "btnIcon2", "btnShareGame2" })
			Add<Button>(name, main.exitDiagle);

		// Parts sets fields by these names, so they must match SettingPanel's fields; an unknown
		// one makes Field throw.
		SettingPanel setting = Panel<SettingPanel>(ui, false, "btnClose");
		Parts<Toggle>(setting, "BGMToggle");
		Parts<Slider>(setting, "BGMSlider");
		Parts<Toggle>(setting, "SFXToggle");
		Parts<Slider>(setting, "SFXSlider");
		Parts<Dropdown>(setting, "ControllerTypeDropdown");

		SelScenePanel selScene = Panel<SelScenePanel>(ui, false);
		for (int i = 0; i < SceneCount; i++)
		{
			SceneItem item = Add<Button>("Scene" + (i + 1), selScene.gameObject).gameObject.AddComponent<SceneItem>();
			// Scene1 to Scene3 hold indices 0 to 2, the values LastSelSceneIdx takes.
			item.SceneIndex = i;
			item.SelectObj = Make("Marked", item.gameObject, false);
		}

		SelLevelPanel selLevel = Panel<SelLevelPanel>(ui, false);
		for (int i = 0; i < GameLastingData.MaxLevelNum; i++)
		{
			Button button = Add<Button>("Level" + (i + 1), selLevel.gameObject);
			LevelItem item = button.gameObject.AddComponent<LevelItem>();
			Field(item, "CurrButton", button);
			Parts<Text>(item, "Title");
			item.SelectObj = Make("Marked", item.gameObject, false);
		}

		Parts<Text>(Panel<PlayPanel>(ui, false, "btnPause"), "TotalCoin");
		// These panels' buttons are joined to UIManager by the scene, as the engine's inspector would.
		foreach (PanelBase panel in new PanelBase[] { Panel<PausePanel>(ui, false), Panel<LosePanel>(ui, false), Panel<PassLevelPanel>(ui, false) })
		{
			if (panel is PausePanel)
				Add<Button>("btnResume", panel.gameObject).onClick.AddListener(manager.OnClickResume);
			Add<Button>("btnRestart", panel.gameObject).onClick.AddListener(manager.OnClickRestart);
			Add<Button>("btnHome", panel.gameObject).onClick.AddListener(manager.OnClickHome);
		}

		Parts<Text>(Panel<SuccessPanel>(ui, false, "btnRetry", "btnExit", "btnNextLevel", "btnRank"), "CurrLevelText", "CurrSceneLevelTime", "CurrSceneLevelBestTime", "CurrGetCoin", "CurrLevelTotalScore");

		Parts<Text>(Panel<PopPanel>(ui, false, "btnClose"), "Message");
		Panel<LoadingPanel>(ui, false);
		Panel<SelCarPanel>(ui, false);

		// Its object is active, so Awake sets Instance here, before the UI wakes and before
		// OnGameStart.
		if (buildIndex > 0)
			Make("ItemManager", null).AddComponent<ItemManager>();
		ui.SetActive(true);
		if (buildIndex > 0)
			manager.OnGameStart();
	}

	static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

	// The engine sets a scene object's fields by name, whatever their access.
	static void Field(Component owner, string name, object value) =>
		owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);

	// Parts under the owner, each held by the owner's field of the same name.
	static void Parts<T>(Component owner, params string[] names) where T : Component, new()
	{
		foreach (string name in names)
			Field(owner, name, Add<T>(name, owner.gameObject));
	}

	static T Panel<T>(GameObject ui, bool open, params string[] buttons) where T : PanelBase, new()
	{
		// Named after the type, as Screen prints it; buttons come first so the panel's Awake finds
		// them.
		GameObject go = Make(typeof(T).Name, ui, open);
		foreach (string name in buttons)
			Add<Button>(name, go);
		return go.AddComponent<T>();
	}
}
