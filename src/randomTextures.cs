using UnityEngine;

public class randomTextures : MonoBehaviour {

	public GameObject zombieForTexture;
	public Texture2D[] textures;
	public Texture thiszombieColor;
	
	// Use this for initialization
	void Start () {
		// The index is picked at random over textures; an empty array throws here.
		int randomIndex= Random.Range(0, textures.Length);
		thiszombieColor= textures[randomIndex];
		zombieForTexture.renderer.material.mainTexture =textures[randomIndex];
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void setTextureOfDeadZombie(GameObject deadzombie)
	{
		deadzombie.renderer.material.mainTexture = thiszombieColor;
	}
}
