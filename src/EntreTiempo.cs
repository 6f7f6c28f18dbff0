using UnityEngine;

public class EntreTiempo : MonoBehaviour {

	public float timer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Time.deltaTime scales with Time.timeScale, so this pause stretches or stops if the time
		// scale changes.
		timer=timer+Time.deltaTime;

		// After about one second of accumulated time the pitch scene loads again; nothing resets
		// timer, so it depends on the scene being reloaded.
		if(timer>=1f) {
			Application.LoadLevel("Cancha");	
		}
		
	}
}
