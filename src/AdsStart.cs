/*
 * Keeps one persistent instance that registers a package identifier with GameAdsManager and
 * installs a GameInterfaceImp on its first Awake. In Start it applies the saved controller index
 * to the RCC steering flags, and it forwards rate and share clicks.
 */
using UnityEngine;

public class AdsStart : MonoBehaviour
{
	public static AdsStart Instance;
	void Awake(){
		// Any later copy destroys itself, so the registration runs only once.
		if (Instance) {
			GameObject.Destroy (this.gameObject);
			return;
		}
		Instance = this;
		GameAdsManager.SetPackage ("com.truck.drive.cargo3d");
		GameInterface gameInterface = new GameInterfaceImp ();
		gameInterface.SetInterface (gameInterface);
		GameObject.DontDestroyOnLoad (this.gameObject);
	}

	// Use this for initialization
	public void Start () {
		InitControllerType ();
	}

	private void InitControllerType(){
		// Index 0 turns off both accelerometer and wheel steering, and indexes outside 0–2 leave
		// both flags unchanged.
		switch (GameLastingData.ControllerTypeIdx) {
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
	}

	public void OnClickRate()
	{
		GameAdsManager.RateGame ();
	}

	public void OnClickShare()
	{
		GameAdsManager.ShareOther();
	}
}
