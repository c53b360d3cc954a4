/*
 * Activates up to five missile objects one at a time and then removes itself. The first missile
 * goes on the first frame, and each later one goes once more than 0.75 seconds have passed since
 * the previous launch. A single timer is reset by every launch.
 */
using UnityEngine; 

public class missileBlasted : MonoBehaviour {
	
	public GameObject misile1;
	public GameObject misile2;
	public GameObject misile3;
	public GameObject misile4;
	public GameObject misile5;
	
	private bool missile1Launched;
	private bool missile2Launched;
	private bool missile3Launched;
	private bool missile4Launched;
	private bool missile5Launched;
	
	/// <summary>
	/// This is the time since the latest launch. Only one launch can fire per frame, because each
	/// launch resets it.
	/// </summary>
	private float timeSinceLaunch;
	// Use this for initialization
	void Start () {
		timeSinceLaunch=0;
		missile1Launched=false;
		missile2Launched=false;
		missile3Launched=false;
		missile4Launched=false;
		missile5Launched=false;
	}
	
	// Update is called once per frame
	void Update () {
		
		timeSinceLaunch+=Time.deltaTime;
		Debug.Log(timeSinceLaunch);
		
		// A null or destroyed reference skips its step, so the next assigned missile takes over
		// that slot in the sequence.
		if (misile1)
		{
			if (!missile1Launched){
				misile1.SetActive(true);
				timeSinceLaunch=0;
				missile1Launched=true;	
			}
		}
		
		if (misile2 ) {		
			if (timeSinceLaunch>0.75f){
				if (!missile2Launched){
					misile2.SetActive(true);
					timeSinceLaunch=0;
					missile2Launched=true;
				}
			}
		}
		
		if (misile3 ) {		
			if (timeSinceLaunch>0.75f){
				if (!missile3Launched){
					misile3.SetActive(true);
					timeSinceLaunch=0;
					missile3Launched=true;
				}
			}
		}
		
		if (misile4 ) {		
			if (timeSinceLaunch>0.75f){
				if (!missile4Launched){
					misile4.SetActive(true);
					timeSinceLaunch=0;
					missile4Launched=true;
				}
			}
		}
		
		if (misile5 ) {		
			if (timeSinceLaunch>0.75f){
				if (!missile5Launched){
					misile5.SetActive(true);
					timeSinceLaunch=0;
					missile5Launched=true;
				}
			}
		}
		
		if (timeSinceLaunch>2.5f)
		{
			// Destroyed missiles compare false. This check runs every frame until all five
			// references are gone.
			if (misile5 || misile4 || misile3 || misile2 || misile1 )
				return;
			else
			Destroy (gameObject);
		}
	}
}
