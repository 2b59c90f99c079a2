using UnityEngine;

public class PausePanel : PanelBase
{
	// Play is frozen while the panel shows.
	public override void ShowPanel()
	{
		base.ShowPanel();
		Time.timeScale = 0;
	}

	public override void HidePanel()
	{
		base.HidePanel();
		Time.timeScale = 1;
	}
}
