/*
 * Main menu panel that starts the ads session and menu music on Start, then routes button names to
 * share, rate, play, settings, quit and store-download actions. One dialog object is used both as
 * the exit confirmation and as the more-games view, depending on which of its children are shown.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;



public class MainPanel : PanelBase
{
	

	public GameObject exitDiagle;
	public GameObject ShareTitle;

	public GameObject BtnYes;
	public GameObject BtnNo;

    
	// Use this for initialization
	public void Start () {


		GameAdsManager.GameStart ();

		SoundManagerSingle.Instance.PlayBg ("MenuMusic");

	}

	protected override void OnButtonActionHand(string buttonName)
	{
		base.OnButtonActionHand(buttonName);

		// Button names with no matching case are ignored.
		switch (buttonName)
		{

		case "btnShare":
            AdsStart.Instance.OnClickShare();
            break;

        case "btnRate":
            AdsStart.Instance.OnClickRate();
            break;

        case "btnPlay":

			// Opens the selection panel before this panel hides itself.
			UIManager.Instance.SelScenePanel.ShowPanel();

			HidePanel();

			break;

		case "btnExit":

			OnOpenExit ();
				
			break;

		case "btnMore":

			OnOpenMore();

			break;

		case "btnSet":

			UIManager.Instance.SettingPanel.ShowPanel();
			
			break;

		case "btnYes":

			Application.Quit ();

			break;

		case "btnNo":
			OnCloseDialog ();
			break;

		case "btnDialogClose":
			OnCloseDialog ();
			break;

             case "btnIcon1":
             case "btnShareGame1":
                 GameAdsManager.OpenDownload("com.moto.traffic.fungame3d");
                 break;

             case "btnIcon2":
             case "btnShareGame2":
                 GameAdsManager.OpenDownload("com.racing.traffic.gamesim3d"); 
                 break;
        }
	}


	private void OnOpenMore()
	{
		// Reuses the exit dialog with its title and Yes/No buttons hidden.
		exitDiagle.SetActive (true);

		ShareTitle.SetActive (false);

		BtnYes.SetActive (false);

		BtnNo.SetActive (false);
	}

	private void OnOpenExit()
	{
		exitDiagle.SetActive (true);

		ShareTitle.SetActive (true);

		BtnYes.SetActive (true);

		BtnNo.SetActive (true);
	}


	private void OnCloseDialog()
	{
		// Only hides the container; each open call sets the children's visibility again.
		exitDiagle.SetActive (false);
	}
}
