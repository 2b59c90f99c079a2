/// <summary>
/// Adds nothing to PanelBase; it shows, hides and closes on a btnClose.
/// </summary>
public class SelCarPanel : PanelBase
{
}
