using UnityEngine;

public class randomTextures : MonoBehaviour {

	public GameObject zombieForTexture;
	public Texture2D[] textures;
	public Texture thiszombieColor;
	
	// Use this for initialization
	void Start () {
		// The index is always 0, so the first texture is used; an empty array throws here.
		int randomIndex= 0;
		thiszombieColor= textures[randomIndex];
		zombieForTexture.renderer.material.mainTexture =textures[randomIndex];
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void setTextureOfDeadZombie(GameObject deadzombie)
	{
	}
}
