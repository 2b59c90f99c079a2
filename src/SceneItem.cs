/*
 * Scene-select button that passes its inspector-set SceneIndex to the callback supplied by
 * InitData, and highlights itself when the selected index matches.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
using UnityEngine.UI;

public class SceneItem : MonoBehaviour
{
    public int SceneIndex;

    private Action<int> OnSelectScene;

    public GameObject SelectObj;

    public void Start()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            // A click before InitData does nothing, since the callback is still null.
            OnSelectScene?.Invoke(SceneIndex);
        });
    }

    void SetSelectState(bool flag)
    {
        SelectObj.SetActive(flag);
    }

    public void InitData(Action<int> OnSelectScene)
    {
        this.OnSelectScene = OnSelectScene;
    }

    public void SetSelectStateByID(int index)
    {
        SetSelectState(index == SceneIndex);
    }
}
