/*
 * Splash screen: after one second it turns on the music and fades the logo toward opaque white. A
 * tap skips ahead to MainMenu after five seconds, and the scene loads MainMenu on its own at ten.
 */
using UnityEngine;

public class LogoMELRERIX : MonoBehaviour {

	public GameObject musica;
	public SpriteRenderer logo;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeSinceLevelLoad > 1f){
			musica.SetActive(true);
			logo.color = Color.Lerp(logo.color,new Color(1f,1f,1f,1f),Time.deltaTime/2f);
		}
		if(Time.timeSinceLevelLoad > 5f){
			for(int i =0;i<Input.touchCount;i++){
				if(Input.GetTouch(i).phase == TouchPhase.Began){
					Application.LoadLevel("MainMenu");
				}
			}
		}
		if(Time.timeSinceLevelLoad > 10f){
			Application.LoadLevel("MainMenu");
		}
	}

}
