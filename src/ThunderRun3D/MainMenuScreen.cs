/*
 * Wires the main menu: four NGUI buttons each load a scene or open an external webpage when
 * released. Handlers are attached in OnEnable and detached in OnDisable, so toggling the menu
 * never stacks duplicate subscriptions.
 */
using UnityEngine;

namespace ThunderRun3D
{
	public class MainMenuScreen : MonoBehaviour
	{
		private void OnEnable()
		{
			UIEventListener.Get(this.m_moreGamesButton).onPress += this.OnOpenWebpage;
			UIEventListener.Get(this.m_playButton).onPress += this.OnPlayPressed;
			UIEventListener.Get(this.m_bestTimesButton).onPress += this.OnBestTimesPressed;
			UIEventListener.Get(this.m_settingsButton).onPress += this.OnSettingsPressed;
		}

		private void OnDisable()
		{
			UIEventListener.Get(this.m_moreGamesButton).onPress -= this.OnOpenWebpage;
			UIEventListener.Get(this.m_playButton).onPress -= this.OnPlayPressed;
			UIEventListener.Get(this.m_bestTimesButton).onPress -= this.OnBestTimesPressed;
			UIEventListener.Get(this.m_settingsButton).onPress -= this.OnSettingsPressed;
		}

		/// <summary>
		/// Every handler here ignores the press (down true) and acts on release; the scene names
		/// must match scenes included in the build.
		/// </summary>
		private void OnPlayPressed(GameObject fromWhom, bool down)
		{
			if (!down)
			{
				Application.LoadLevel("TrackSelectNew");
			}
		}

		private void OnBestTimesPressed(GameObject fromWhom, bool down)
		{
			if (!down)
			{
				Application.LoadLevel("HighScore");
			}
		}

		private void OnSettingsPressed(GameObject fromWhom, bool down)
		{
			if (!down)
			{
				Application.LoadLevel("Settings");
			}
		}

		/// <summary>
		/// Passes the URL to the platform, which opens it outside the game.
		/// </summary>
		private void OnOpenWebpage(GameObject fromWhom, bool down)
		{
			if (!down)
			{
				Application.OpenURL("http://www.solreno.com");
			}
		}

		public GameObject m_playButton;

		public GameObject m_bestTimesButton;

		public GameObject m_settingsButton;

		public GameObject m_moreGamesButton;
	}
}
