using UnityEngine; 

/// <summary>
/// Activates up to five missiles, the first at once and each later one 0.75 s after the previous,
/// then destroys itself once idle for 2.5 s with none assigned.
/// </summary>
public class missileBlasted : MonoBehaviour {
	
	public GameObject misile1;
	public GameObject misile2;
	public GameObject misile3;
	public GameObject misile4;
	public GameObject misile5;
	
	private bool missile1launcehed;
	private bool missile2launcehed;
	private bool missile3launcehed;
	private bool missile4launcehed;
	private bool missile5launcehed;
	
	private float timeofgame;
	// Use this for initialization
	void Start () {
		timeofgame=0;
		missile1launcehed=false;
		missile2launcehed=false;
		missile3launcehed=false;
		missile4launcehed=false;
		missile5launcehed=false;
	}
	
	// Update is called once per frame
	void Update () {
		
		timeofgame+=Time.deltaTime;
		Debug.Log(string.Empty+timeofgame);
		
		if (misile1)
		{
			if (!missile1launcehed){
				misile1.SetActive(true);
				// Resetting the clock here makes each later missile wait 0.75 s after the one
				// before it.
				timeofgame=0;
				missile1launcehed=true;	
			}
		}
		
		if (misile2 ) {		
			if (timeofgame>0.75f){
				if (!missile2launcehed){
					misile2.SetActive(true);
					timeofgame=0;
					missile2launcehed=true;
				}
			}
		}
		
		if (misile3 ) {		
			if (timeofgame>0.75f){
				if (!missile3launcehed){
					misile3.SetActive(true);
					timeofgame=0;
					missile3launcehed=true;
				}
			}
		}
		
		if (misile4 ) {		
			if (timeofgame>0.75f){
				if (!missile4launcehed){
					misile4.SetActive(true);
					timeofgame=0;
					missile4launcehed=true;
				}
			}
		}
		
		if (misile5 ) {		
			if (timeofgame>0.75f){
				if (!missile5launcehed){
					misile5.SetActive(true);
					timeofgame=0;
					missile5launcehed=true;
				}
			}
		}
		
		// Any missile still assigned keeps this object alive; only when all five are null does it
		// destroy itself.
		if (timeofgame>2.5f)
		{
			if (misile5 || misile4 || misile3 || misile2 || misile1 )
				return;
			else
			Destroy (gameObject);
		}
	}
}
