/// <summary>
/// Adds nothing to PanelBase, so it only shows, hides and closes on a btnClose.
/// </summary>
public class PassLevelPanel : PanelBase
{
}
