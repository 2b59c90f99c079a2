/*
 * Shows a message on the panel and toggles its object off and on, so its enable handlers run
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.CurrProjects.Script.Panel
{
	public class PopPanel : PanelBase
	{
		public Text Message;

		public void ShowMessage(string str)
		{
			gameObject.SetActive(false);
			Message.text = str;
			gameObject.SetActive(true);
		}
	}
}
