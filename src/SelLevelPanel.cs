using UnityEngine.SceneManagement;

public class SelLevelPanel : PanelBase
{
	protected override void OnShowInitPanel()
	{
		base.OnShowInitPanel();
		LevelItem[] items = GetComponentsInChildren<LevelItem>(true);
		for (int i = 0; i < items.Length; i++)
			items[i].InitData(i, GameLastingData.MaxPlayLevelIdx, OnSelectLevel);
		SetSelectState(GameLastingData.LastSelLevelIdx);
	}

	private void SetSelectState(int index)
	{
		foreach (LevelItem item in GetComponentsInChildren<LevelItem>(true))
			item.SetSelectStateByID(index);
	}

	private void OnSelectLevel(int index)
	{
		GameLastingData.LastSelLevelIdx = index;
		SetSelectState(index);
		UIManager.Instance.LoadingPanel.ShowPanel();
		// Build index 0 is the menu, so the game scene of scene index N is build index N + 1.
		SceneManager.LoadScene(GameLastingData.LastSelSceneIdx + 1);
	}
}
