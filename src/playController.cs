/*
 * Runs the free-mode UI. It starts play with the gameplay panel shown and time running. One click
 * handler pauses, resumes or loads a scene. Each frame it polls the stored "lose" value to show
 * the lose panel once.
 */
using UnityEngine;

public class playController : MonoBehaviour {

	public GameObject freeModeSpawner;
	public GameObject freeModePosition;
	public GameObject Player;
	
	public GameObject pausePanel;
	public GameObject gamePlayPanel;
	public GameObject pauseButton;
	public GameObject resumeButton;
	public GameObject MainMenuButton;
	
	public GameObject missionStatsPanel;
	public GameObject nextButton;
	
	public GameObject losePanelFreeMode;
	
	public GameObject restartButton1;
	public GameObject mainMenuButton3;
	
	private bool gameEnd;
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		DisplayPanel("GPP");
		Time.timeScale=1;
		freeModeSpawner.SetActive(true);
		// Clears the value that Update polls, so a leftover 2 cannot end this session at once.
		PlayerPrefs.SetInt("lose",0);
		gameEnd=false;
		UIEventListener.Get(pauseButton).onClick =MyClick;
		UIEventListener.Get(resumeButton).onClick =MyClick;
		UIEventListener.Get(MainMenuButton).onClick =MyClick;
		
		UIEventListener.Get(restartButton1).onClick =MyClick;
		
		UIEventListener.Get(mainMenuButton3).onClick =MyClick;
		
		
	}
	
	/// <summary>
	/// Buttons are matched by name, so buttons that share a name take the first matching branch.
	/// </summary>
	void MyClick (GameObject other) {
		if(other.gameObject.name == pauseButton.name) {
			DisplayPanel("PP");
			Time.timeScale=0;
		}
		else if(other.gameObject.name == resumeButton.name) {
			DisplayPanel("GPP");
			Time.timeScale=1;
		}
		
		else if(other.gameObject.name == MainMenuButton.name || other.gameObject.name == mainMenuButton3.name) {
			Resources.UnloadUnusedAssets ();
			Application.LoadLevel(0);
			// Time.timeScale outlives the scene load, so leaving from pause would otherwise start
			// the next scene frozen.
			Time.timeScale=1;
		}
		
		else if(other.gameObject.name == restartButton1.name) {
			Resources.UnloadUnusedAssets ();
			Application.LoadLevel(1);
			Time.timeScale=1;
		}
		
	}
	
	
	/// <summary>
	/// Shows only the panel whose code matches (GPP, PP, MSP, LP1) and hides the other three. Any
	/// other string hides all four.
	/// </summary>
	void DisplayPanel(string s)
	{
		if (s=="GPP")
		{
			NGUITools.SetActive(gamePlayPanel,true);
		}
		else{
			NGUITools.SetActive(gamePlayPanel,false);
		}
		
		if (s=="PP")
		{
			NGUITools.SetActive(pausePanel,true);
		}
		else{
			NGUITools.SetActive(pausePanel,false);
		}
		
		if (s=="MSP")
		{
			NGUITools.SetActive(missionStatsPanel,true);
		}
		else{
			NGUITools.SetActive(missionStatsPanel,false);
		}
		
		if (s=="LP1")
		{
			NGUITools.SetActive(losePanelFreeMode,true);
		}
		else{
			NGUITools.SetActive(losePanelFreeMode,false);
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		//Scene End FREEMODE
		if (!gameEnd && PlayerPrefs.GetInt("lose")==2 ) 
		{
			DisplayPanel("LP1");
			Time.timeScale=0;
			// Keeps the lose panel from being re-shown each frame while the value stays 2.
			gameEnd=true;
		}
		
		
	}
	
	
	
}
