using UnityEngine;

public class resumrTime : MonoBehaviour {
	
	private float time;
	
	// Use this for initialization
	void Start () {
		time=0;	
	}
	
	// Update is called once per frame
	void Update () {
		time+=Time.deltaTime;
		
		// Time.deltaTime is scaled, so this counts only while time is not already stopped.
		if (time>2)
			Time.timeScale=1;
	}
}
