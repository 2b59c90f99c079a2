/// <summary>
/// Lists the SceneItems, hands each OnSelectScene and marks the saved scene; a choice saves its
/// index, marks it, and swaps this panel for the level panel.
/// </summary>
public class SelScenePanel : PanelBase
{
	protected override void OnShowInitPanel()
	{
		base.OnShowInitPanel();
		foreach (SceneItem item in GetComponentsInChildren<SceneItem>(true))
			item.InitData(OnSelectScene);
		SetSelectState(GameLastingData.LastSelSceneIdx);
	}

	private void SetSelectState(int index)
	{
		foreach (SceneItem item in GetComponentsInChildren<SceneItem>(true))
			item.SetSelectStateByID(index);
	}

	private void OnSelectScene(int index)
	{
		GameLastingData.LastSelSceneIdx = index;
		SetSelectState(index);
		HidePanel();
		UIManager.Instance.SelLevelPanel.ShowPanel();
	}
}
