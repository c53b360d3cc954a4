using UnityEngine;

public class positionReset : MonoBehaviour {

	// Use this for initialization
	void Start () {
	 
	}
	
	// Update is called once per frame
	void Update () {
		// Any object below 87.12 is lifted to 87.14, a little above the threshold.
		if (gameObject.transform.position.y<87.12f)
		{
			gameObject.transform.position=new Vector3(gameObject.transform.position.x,87.14f,gameObject.transform.position.z);
		}
	}
}
