using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The base of every panel: each button under the panel hands its object's name to OnButtonActionHand.
/// </summary>
public class PanelBase : MonoBehaviour
{
	protected virtual void Awake()
	{
		foreach (Button button in GetComponentsInChildren<Button>(true))
		{
			string buttonName = button.name;
			button.onClick.AddListener(() => OnButtonActionHand(buttonName));
		}
	}

	// The panel refreshes each time it opens, through ShowPanel or SetActive(true).
	protected virtual void OnEnable()
	{
		OnShowInitPanel();
	}

	protected virtual void OnShowInitPanel()
	{
	}

	public virtual void ShowPanel()
	{
		gameObject.SetActive(true);
	}

	public virtual void HidePanel()
	{
		gameObject.SetActive(false);
	}

	protected virtual void OnButtonActionHand(string buttonName)
	{
		if (buttonName == "btnClose")
			HidePanel();
	}
}
