/*
 * Runs the main menu: on start it seeds first-run preferences, shows the saved high score, and
 * routes the listed buttons' clicks through one handler. The handler tells buttons apart by
 * comparing game object names, then swaps panels, toggles sound, opens store pages or loads the
 * loading scene.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
	
	public GameObject mainMenuPanel;
	public GameObject creditsScreenPanel;
	public GameObject creditsScreenButton;
	public GameObject soundOnButton;
	public GameObject soundOffButton;
	
	public GameObject faceBookLikeButton;
	public GameObject playStoreLikeButton;
	public GameObject BackToMainMenuFromCreditsButton;
	
	public GameObject playFreeKillZombies;
	public UILabel highScoreLabel;
	
	public GameObject audiolisten;
	
	void Start () {
	
		Resources.UnloadUnusedAssets();
		// The stored HighestScore is multiplied by 15 for display; a missing key reads as 0, so a
		// new player sees 0.
		highScoreLabel.text = "" + PlayerPrefs.GetInt("HighestScore") * 15;
		
		// A missing PresentLevel reads as 0, so this branch runs on first launch or after
		// preferences are cleared, turning sound on by default.
		if(PlayerPrefs.GetInt("PresentLevel") < 1)
		{
			PlayerPrefs.SetInt("ShowAtStartUp",1);
			PlayerPrefs.SetInt("PresentLevel",1);
			PlayerPrefs.SetInt("SoundOn",1);
		}
		
		PlayerPrefs.SetInt("PlayMode",1);
		
		UIEventListener.Get(creditsScreenButton).onClick += MyClick;
		UIEventListener.Get(soundOnButton).onClick += MyClick;
		UIEventListener.Get(soundOffButton).onClick += MyClick;
		UIEventListener.Get(faceBookLikeButton).onClick += MyClick;
		UIEventListener.Get(playStoreLikeButton).onClick += MyClick;
		UIEventListener.Get(BackToMainMenuFromCreditsButton).onClick += MyClick;
		UIEventListener.Get(playFreeKillZombies).onClick += MyClick;
		
		// Only one of the two sound buttons is shown at a time, matching the current state;
		// clicking it flips that state.
		if(PlayerPrefs.GetInt("SoundOn") == 1)
		{
			NGUITools.SetActive(soundOnButton, true);
			NGUITools.SetActive(soundOffButton, false);
		}
		else
		{
			NGUITools.SetActive(soundOnButton, false);
			NGUITools.SetActive(soundOffButton, true);
		}
		
	}
	
	void MyClick(GameObject other)
	{
		// Matching is by name, so two listened buttons with the same name would both take the
		// first matching branch.
		if (other.gameObject.name == creditsScreenButton.name)
		{
			NGUITools.SetActive(creditsScreenPanel, true);
			NGUITools.SetActive(mainMenuPanel, false);
		}
		
		else if (other.gameObject.name == soundOnButton.name)
		{
			PlayerPrefs.SetInt("SoundOn", 0);
			audiolisten.SetActive(false);
			NGUITools.SetActive(soundOnButton, false);
			NGUITools.SetActive(soundOffButton, true);
		}
		
		else if (other.gameObject.name == soundOffButton.name)
		{
			PlayerPrefs.SetInt("SoundOn", 1);
			audiolisten.SetActive(true);
			NGUITools.SetActive(soundOnButton, true);
			NGUITools.SetActive(soundOffButton, false);
		}
		
		else if (other.gameObject.name == faceBookLikeButton.name)
		{
			Application.OpenURL("https://www.facebook.com/SampleDeveloper");
		}
		
		else if (other.gameObject.name == playStoreLikeButton.name)
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleDeveloper");
		}
		
		else if (other.gameObject.name == BackToMainMenuFromCreditsButton.name)
		{
			NGUITools.SetActive(creditsScreenPanel, false);
			NGUITools.SetActive(mainMenuPanel, true);
		}
		
		else if (other.gameObject.name == playFreeKillZombies.name)
		{
			PlayerPrefs.SetInt("PlayMode",1);
			Application.LoadLevel("LoadingScene");
		}

	}
	
	void Update () {
	
	}
}
