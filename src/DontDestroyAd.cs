using UnityEngine;

public class DontDestroyAd : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs every frame but only needs to run once to keep the object alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}
}
