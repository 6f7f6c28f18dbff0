/*
 * Shows the player's flag on the champion screen. Credits start after 3 seconds and the exit
 * button appears after 5. That button ends the cup through GlobalManager.SalirCopa and returns to
 * the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CampeonCopa : MonoBehaviour 
{
	public GlobalManager global_manager;
	public GameObject boton_salir;

	public Animator animacion_creditos;
	public Image bandera_camp;
	public Sprite[] banderas;

	private float timer;
	
	// Use this for initialization
	void Start () 
	{
		global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
		boton_salir.SetActive(false);
		animacion_creditos.enabled = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(global_manager)
		{
			bandera_camp.sprite = banderas[global_manager.cod_equipo_player - 1];
		}

		// The timer counts from scene start and is checked every frame.
		timer +=Time.deltaTime;
		
		if(timer>=3)
		{
			animacion_creditos.enabled = true;
		}
		
		if(timer>=5)
		{
			boton_salir.SetActive(true);
		}
	}

	public void TerminarCopa()
	{
		global_manager.SalirCopa();

		global_manager.sonido_btn.Play();
		Application.LoadLevel("MainMenu");
	}


}
