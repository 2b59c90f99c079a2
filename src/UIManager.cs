/*
 * Scene-level UI hub that finds every panel among its children, inactive ones included, and
 * switches between them as play starts, pauses, resumes, restarts, ends or returns home. It also
 * keeps the running level score in GameLastingData; on a win it turns that score into coins and
 * unlocks the next level. Pausing sets time scale to 0, and resume, restart and home set it back
 * to 1.
 */
using UnityEngine;
using Assets.CurrProjects.Script.Panel;

//UI管理器
public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    [HideInInspector]
    public LoadingPanel LoadingPanel;
    [HideInInspector]
    public LosePanel LosePanel;
    [HideInInspector]
    public MainPanel MainPanel;
    [HideInInspector]
    public PassLevelPanel PassLevelPanel;
    [HideInInspector]
    public PausePanel PausePanel;
    [HideInInspector]
    public PlayPanel PlayPanel;
    [HideInInspector]
    public PopPanel PopPanel;
    [HideInInspector]
    public SelCarPanel SelCarPanel;
    [HideInInspector]
    public SelLevelPanel SelLevelPanel;
    [HideInInspector]
    public SelScenePanel SelScenePanel;
    [HideInInspector]
    public SettingPanel SettingPanel;
    [HideInInspector]
    public SuccessPanel SuccessPanel;

    public void OnGameStart()
    {
        PlayPanel.gameObject.SetActive(true);
        // Each start or restart zeroes the level score that AddOneScore raises and OnGameSuccess
        // turns into coins.
        GameLastingData.CurrSceneLevelScore = 0;
        GameLastingData.IsPlaying = true;
    }

    public void AddOneScore()
    {
        GameLastingData.CurrSceneLevelScore++;
    }

    /// <summary>
    /// 初始化界面获取组件
    /// </summary>
    public void Awake()
    {
        // Instance is set without a duplicate check, so the most recently awakened manager becomes
        // Instance.
        Instance = this;

        LosePanel = transform.GetComponentInChildren<LosePanel>(true);
        MainPanel = transform.GetComponentInChildren<MainPanel>(true);
        PassLevelPanel = transform.GetComponentInChildren<PassLevelPanel>(true);
        PausePanel = transform.GetComponentInChildren<PausePanel>(true);
        PlayPanel = transform.GetComponentInChildren<PlayPanel>(true);
        SelCarPanel = transform.GetComponentInChildren<SelCarPanel>(true);
        SelLevelPanel = transform.GetComponentInChildren<SelLevelPanel>(true);
        SelScenePanel = transform.GetComponentInChildren<SelScenePanel>(true);
        SettingPanel = transform.GetComponentInChildren<SettingPanel>(true);
        SuccessPanel = transform.GetComponentInChildren<SuccessPanel>(true);
        PopPanel = transform.GetComponentInChildren<PopPanel>(true);
        LoadingPanel = transform.GetComponentInChildren<LoadingPanel>(true);
    }

    /// <summary>
    /// 点击暂停
    /// </summary>
    public void OnClickPause()
    {
        Time.timeScale = 0;
        PlayPanel.HidePanel();
        PausePanel.ShowPanel();
    }

    /// <summary>
    /// 点击首页
    /// </summary>
    public void OnClickHome()
    {
        GameLastingData.IsPlaying = false;

        Time.timeScale = 1;
        SuccessPanel.HidePanel();
        LosePanel.HidePanel();
        PlayPanel.HidePanel();
        PassLevelPanel.HidePanel();
        PausePanel.HidePanel();
        SelScenePanel.ShowPanel();
    }

    /// <summary>
    /// 点击继续
    /// </summary>
    public void OnClickResume()
    {
        Time.timeScale = 1;
        PlayPanel.ShowPanel();
        PausePanel.HidePanel();
    }

    /// <summary>
    /// 点击重启
    /// </summary>
    public void OnClickRestart()
    {
        // Restart only swaps panels and resets the score; it doesn't reload the scene.
        Time.timeScale = 1;
        SuccessPanel.HidePanel();
        LosePanel.HidePanel();
        PassLevelPanel.HidePanel();
        PlayPanel.ShowPanel();
        PausePanel.HidePanel();
        OnGameStart();
    }

    /// <summary>
    /// 游戏失败
    /// </summary>
    public void OnLost()
    {
        // Play stops at once, two seconds before the lose panel appears. Invoke runs on scaled
        // time, so the delay stalls while time scale is 0.
        GameLastingData.IsPlaying = false;
        // The lose screen is delayed two seconds through a method named by string, so renaming
        // OnGameLose breaks it silently.
        Invoke("OnGameLose", 2f);
    }

    /// <summary>
    /// 游戏重玩
    /// </summary>
    public void Replay()
    {
        Debug.Log("AdmodADS.Instance.Hidebaner();");
        // This needs an Animator on this object with a bool parameter named newBest.
        GetComponent<Animator>().SetBool("newBest", false);
    }

    /// <summary>
    /// 游戏成功
    /// </summary>
    public void OnGameSuccess()
    {
        GameOver();
        // Coins are credited before the final-level check, so the last level also pays out.
        GameLastingData.TotalCoin += GameLastingData.CurrSceneLevelScore / 10;

        // Final-level check: with MaxLevelNum 10, index 9 gives 10 >= 10, so the pass panel shows
        // and no level is unlocked.
        if (GameLastingData.LastSelLevelIdx + 1 >= GameLastingData.MaxLevelNum)
        {
            PassLevelPanel.ShowPanel();
        }
        else
        {
            // Only a win of the highest unlocked level unlocks the next; a replay of a lower one doesn't.
            if (GameLastingData.LastSelLevelIdx == GameLastingData.MaxPlayLevelIdx)
                GameLastingData.MaxPlayLevelIdx += 1;
            SuccessPanel.ShowPanel();
        }
    }

    private void GameOver()
    {
        GameLastingData.IsPlaying = false;
    }

    /// <summary>
    /// 游戏失败
    /// </summary>
    public void OnGameLose()
    {
        GameOver();
        // The lose panel's object is activated directly instead of through ShowPanel.
        LosePanel.gameObject.SetActive(true);
    }
}
