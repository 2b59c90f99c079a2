/*
 * In-game HUD that starts the game music and shows the stored coin total; its pause button calls
 * GameAdsManager.GamePause and opens the pause panel.
 */
using UnityEngine.UI;

public class PlayPanel : PanelBase
{

	public Text TotalCoin;

	public void Start()
	{
		// The music is skipped when no sound manager exists yet.
		if (SoundManagerSingle.Instance)
			SoundManagerSingle.Instance.PlayBg("GameMusic");
		UpdateCoin();
	}

	protected override void OnButtonActionHand(string buttonName)
	{
		base.OnButtonActionHand(buttonName);
		switch (buttonName)
		{
			case "btnPause":
				GameAdsManager.GamePause();
				UIManager.Instance.PausePanel.ShowPanel();
				break;
		}
	}

	public void UpdateCoin()
	{
		UnityEngine.Debug.Log(GameLastingData.TotalCoin.ToString());
		TotalCoin.text = GameLastingData.TotalCoin.ToString();
	}
}
