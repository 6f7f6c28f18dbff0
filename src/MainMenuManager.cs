/*
 * Button handlers for the main menu. Start looks up the tagged GlobalManager once; each handler
 * plays its button sound only if it was found, then loads a scene, opens a web page or quits.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour {
	public GlobalManager global_manager;
	// Use this for initialization
	void Start () {
		global_manager = GameObject.FindGameObjectWithTag ("GlobalManager").GetComponent<GlobalManager> ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void IrAmistoso(){
		if (global_manager) {
			// tipo_juego is set before the scene load so the value is already in GlobalManager
			// when the next scene starts: 0 here, 1 in IrCopa.
			global_manager.tipo_juego = 0;
			global_manager.sonido_btn.Play ();
		}
		Application.LoadLevel ("EleccionAmistosos");
		
	}
	public void IrCopa(){
		if (global_manager) {
			global_manager.tipo_juego = 1;
			global_manager.sonido_btn.Play ();
		}
		Application.LoadLevel ("CargarPartida");
	}
	public void MasJuegos(){
		Application.OpenURL ("https://store.example/apps/dev?id=DEVELOPER_ID");
		if (global_manager) {
			global_manager.sonido_btn.Play ();
		}
	}
	public void HazteFan(){
		Application.OpenURL("https://social.example/studio/");
		if (global_manager) {
			global_manager.sonido_btn.Play ();
		}
	}
	public void ExitGame(){
		if (global_manager) {
			global_manager.sonido_btn.Play ();
		}
		Application.Quit ();
	}
}
