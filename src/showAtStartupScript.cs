/*
 * Shows a checkbox for the stored ShowAtStartUp preference, with the background object as its
 * check mark. Each click flips both the mark and the stored value between 1 and 0.
 */
using UnityEngine;

public class showAtStartupScript : MonoBehaviour {

	public GameObject checkButton ;
	public GameObject checkButtonBackground ;
	
	// Use this for initialization
	void Start () {
		
		// A missing key reads as 0, so the box starts unchecked.
		if (PlayerPrefs.GetInt("ShowAtStartUp")==1)
		{
			NGUITools.SetActive (checkButtonBackground ,true);
		}
		else
		{
			NGUITools.SetActive (checkButtonBackground ,false);
		}
		
		UIEventListener.Get(checkButton).onClick += MyClick;
	}
	
	
	void MyClick (GameObject go) {
		if(go.gameObject.name == checkButton.name) {
			
			if (PlayerPrefs.GetInt("ShowAtStartUp")==1)
			{
				NGUITools.SetActive (checkButtonBackground ,false);
				PlayerPrefs.SetInt("ShowAtStartUp",0);
			}
			else
			{
				NGUITools.SetActive (checkButtonBackground ,true);
				PlayerPrefs.SetInt("ShowAtStartUp",1);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
