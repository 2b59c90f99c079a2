/*
 * Settings panel that copies the stored audio and controller choices into its controls each time
 * it is shown, and writes any control change straight back to GameLastingData. Listeners are
 * attached once in Start, while UpdatePanel runs on every show. The toggles mean enabled, so each
 * holds the inverse of its stored mute flag. The controller dropdown also switches RCC steering
 * input.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingPanel : PanelBase
{

	public Slider BGMSlider;
	public Toggle BGMToggle;
	public Dropdown ControllerTypeDropdown;

	public Slider SFXSlider;
	public Toggle SFXToggle;

	protected override void OnShowInitPanel()
	{
		base.OnShowInitPanel();
		UpdatePanel();
	}

	public void Start()
	{
		InitEvent();
	}

	private void InitEvent()
	{
		SFXToggle.onValueChanged.AddListener(OnSFXTogger);
		SFXSlider.onValueChanged.AddListener(OnSFXSliderChanged);

		BGMToggle.onValueChanged.AddListener(OnBGMTogger);
		BGMSlider.onValueChanged.AddListener(OnBGMSliderChanged);

		ControllerTypeDropdown.onValueChanged.AddListener(OnControllerTypeDropdown);

	}

	private void OnControllerTypeDropdown(int index)
	{
		// Index 0 uses neither the accelerometer nor the steering wheel, 1 uses the accelerometer
		// and 2 the wheel; any other index leaves RCC unchanged but is still stored.
		switch (index)
		{
			case 0:
				RCC_Settings.Instance.useAccelerometerForSteering = false;
				RCC_Settings.Instance.useSteeringWheelForSteering = false;
				break;

			case 1:
				RCC_Settings.Instance.useAccelerometerForSteering = true;
				RCC_Settings.Instance.useSteeringWheelForSteering = false;
				break;

			case 2:
				RCC_Settings.Instance.useAccelerometerForSteering = false;
				RCC_Settings.Instance.useSteeringWheelForSteering = true;
				break;

		}

		GameLastingData.ControllerTypeIdx = index;

	}

	private void UpdatePanel()
	{

		SFXToggle.isOn = !GameLastingData.SFXMute;
		SFXSlider.value = GameLastingData.SFXVolume;

		BGMToggle.isOn = !GameLastingData.BGMMute;
		BGMSlider.value = GameLastingData.BGMVolume;

		ControllerTypeDropdown.value = GameLastingData.ControllerTypeIdx;


	}

	public void OnBGMSliderChanged(float volume)
	{
		GameLastingData.BGMVolume = volume;

	}

	public void OnSFXSliderChanged(float volume)
	{
		GameLastingData.SFXVolume = volume;
	}
	public void OnBGMTogger(bool flag)
	{
		GameLastingData.BGMMute = !flag;

	}

	public void OnSFXTogger(bool flag)
	{
		GameLastingData.SFXMute = !flag;
	}
}
