using UnityEngine;

public class DontDestroyMusica : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// When a new scene already holds a music object, the extra copy removes itself so only one
		// keeps playing.
		if(GameObject.FindGameObjectsWithTag("Musica").Length>1)
		{
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

		// Music is kept only while the loaded scene is Cancha or NivelCambio; any other scene
		// destroys it.
		if(Application.loadedLevelName=="Cancha" || Application.loadedLevelName=="NivelCambio")
		{
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
