/*
 * Win screen that freezes game time while shown and fills in the level, time, coin and score
 * results. Its buttons reload the current scene, return to scene 0, move to the next unlocked
 * level or open leaderboards. Each scene load hides the panel first, so time runs again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SuccessPanel : PanelBase
{
    public Text CurrGetCoin;

    public Text CurrLevelText;
    public Text CurrLevelTotalScore;
    public Text CurrSceneLevelBestTime;
    public Text CurrSceneLevelTime;

    public override void ShowPanel()
    {
        base.ShowPanel();
        Time.timeScale = 0;
        CurrLevelText.text = string.Format("Level : {0}", GameLastingData.LastSelLevelIdx + 1);
        CurrSceneLevelTime.text = ItemManager.Instance.ReadCurrentTime();
        // Coins are the level score divided by ten with integer division: 57 points give 5 coins.
        CurrGetCoin.text = string.Format("{0}", GameLastingData.CurrSceneLevelScore / 10);
        CurrLevelTotalScore.text = string.Format("{0}", GameLastingData.CurrSceneLevelScore);
        CurrSceneLevelBestTime.text = ItemManager.Instance.ReadBestTime();
    }

    public override void HidePanel()
    {
        base.HidePanel();
        Time.timeScale = 1;
    }

    protected override void OnButtonActionHand(string buttonName)
    {
        base.OnButtonActionHand(buttonName);
        switch (buttonName)
        {
            case "btnRetry":
                Retry();
                break;

            case "btnExit":
                Exit();
                break;

            case "btnNextLevel":
                OnClickNext();
                break;
            case "btnRank":
                Rank();
                break;

        }
    }

    void Rank()
    {
        GameAdsManager.ShowLeaderboardsRequested(GameLastingData.MaxPlayLevelIdx + 1, GameLastingData.LastSelSceneIdx + 1);
    }

    public void Retry()
    {
        // Time scale persists across scene loads, so restoring it here keeps the reloaded scene
        // from starting frozen.
        HidePanel();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Exit()
    {
        HidePanel();
        SceneManager.LoadScene(0);
    }

    public void OnClickNext()
    {
        GameLastingData.LastSelLevelIdx++;
        // The index is clamped to the highest unlocked level: with both indices at 4, the
        // increment gives 5, which is pulled back to 4, and the same level plays again.
        if (GameLastingData.LastSelLevelIdx > GameLastingData.MaxPlayLevelIdx)
        {
            GameLastingData.LastSelLevelIdx = GameLastingData.MaxPlayLevelIdx;
        }
        Retry();
    }
}
