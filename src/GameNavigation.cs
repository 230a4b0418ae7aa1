/*
 * Runs the menu buttons by passing each action to the GameManager singleton. Saved data loads in
 * Awake and is saved when the app pauses and before each scene change. Start shows the start panel
 * and hides the settings panel, and ViewSettings and CloseSettings swap which of the two is shown.
 */
using UnityEngine;

public class GameNavigation : MonoBehaviour
{
	public GameObject settingsUI;
	public GameObject startUI;
	private string twitterusername;
	private string twitterpassword;
	private string twitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
	private string twitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";

	private void Awake()
	{
		GameManager.Instance.LoadData();
	}

	private void OnEnable()
	{
	}

	private void Start()
	{
		CloseSettings();
	}

	private void OnDisable()
	{
	}

	private void Update()
	{
	}

	private void OnApplicationPause()
	{
		GameManager.Instance.SaveData();
	}

	private void OnStartClicked()
	{
		GameManager.Instance.loadScene = "TrackSelectNew";
		// A stored driver count of zero or less is replaced with 3 drivers and 15000 cash before
		// the save below.
		if (GameManager.Instance._pDrivers <= 0f)
		{
			GameManager.Instance._pDrivers = 3f;
			GameManager.Instance._pcash = 15000f;
		}
		// Saving before the scene change stores the target scene name and any reset values.
		GameManager.Instance.SaveData();
		Application.LoadLevel("Loading_Scene");
	}

	private void OnBackClicked()
	{
		GameManager.Instance.SaveData();
		Application.LoadLevel("MainMenu");
	}

	private void OpenWebpage()
	{
		Application.OpenURL("http://www.solreno.com");
	}

	private void SendEmail()
	{
		Application.OpenURL("mailto:support%40solreno.com?subject=I'm%20playing%20Rally%20Champs%20v1.0%20on%20IOS&cc=producer%40solreno.com&body=Hi%20SolreNo%2C%0A");
	}

	private void ResetAllData()
	{
		GameManager.Instance.ResetData();
	}

	private void OpenGameCenter()
	{
		GameManager.Instance.ShowLeaderboard();
	}

	private void ViewSettings()
	{
		startUI.active = false;
		settingsUI.active = true;
	}

	private void CloseSettings()
	{
		startUI.active = true;
		settingsUI.active = false;
	}

	private void SwitchAudioMute()
	{
		// Only this flag is flipped here.
		if (GameManager.Instance.soundOff)
		{
			GameManager.Instance.soundOff = false;
		}
		else
		{
			GameManager.Instance.soundOff = true;
		}
	}

	private void SwitchAudioMusic()
	{
		if (GameManager.Instance.musicOff)
		{
			GameManager.Instance.musicOff = false;
		}
		else
		{
			GameManager.Instance.musicOff = true;
		}
	}
}
