/*
 * Level-select button that shows a one-based level label and can be clicked only once its level is
 * unlocked; a click reports its index to a callback.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour
{
	[SerializeField] private Button CurrButton;
	public int LevelIndex;
	private Action<int> OnSelectLevel;
	public GameObject SelectObj;
	public Text Title;

	public void Awake()
	{
		CurrButton.onClick.AddListener(() =>
		{
			OnSelectLevel?.Invoke(LevelIndex);
		});
	}

	void SetSelectState(bool flag)
	{
		SelectObj.SetActive(flag);
	}

	public void InitData(int currIndex, int playLevel, Action<int> OnSelectLevel)
	{
		LevelIndex = currIndex;
		Title.text = string.Format("Lv. {0}", LevelIndex + 1);
		// A level is unlocked when its index is at most the played level: with playLevel 2, items
		// 0 to 2 can be clicked and item 3 cannot.
		SetActiveState(playLevel >= LevelIndex);
		this.OnSelectLevel = OnSelectLevel;
	}

	void SetActiveState(bool flag)
	{
		CurrButton.interactable = flag;
	}

	public void SetSelectStateByID(int index)
	{
		SetSelectState(index == LevelIndex);
	}
}
