/// <summary>
/// Adds nothing to PanelBase; SelLevelPanel shows it while a chosen level's scene loads.
/// </summary>
public class LoadingPanel : PanelBase
{
}
