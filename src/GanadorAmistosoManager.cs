/*
 * Shows the winner's flag and name after a friendly match and plays win or loss music, reading the
 * scores from the persistent GlobalManager every frame. VolverMainMenu resets the match state and
 * loads the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GanadorAmistosoManager : MonoBehaviour {

	public GlobalManager global_manager;

	public Image bandera_win;
	public Text nombre_win;
	public Sprite[] banderas = new Sprite[16];
	public string[] nombres_equipos = new string[16];
	public GameObject musica_perdio;
	public GameObject musica_gano;

	// Use this for initialization
	void Start () 
		{
		global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
		}
	
	// Update is called once per frame
	void Update () 
		{
		if (global_manager != null)
			{
			// Team codes index the 16-entry arrays as code - 1. A tie matches neither branch, so
			// the display is left as it is.
			if (global_manager.goles_player > global_manager.goles_cpu)
				{
				bandera_win.sprite = banderas[global_manager.cod_equipo_player - 1];
				nombre_win.text = nombres_equipos[global_manager.cod_equipo_player - 1];
				musica_gano.SetActive(true);	
				}
			if (global_manager.goles_cpu > global_manager.goles_player)
				{
				bandera_win.sprite = banderas[global_manager.cod_rival_actual - 1];
				nombre_win.text = nombres_equipos[global_manager.cod_rival_actual - 1];	
				musica_perdio.SetActive(true);
				}
			}
		}//Termina Update

	/// <summary>
	/// Resets the same fields to the same values as GameManager.IrAlInicio before loading the menu.
	/// </summary>
	public void VolverMainMenu()
		{
		if (global_manager != null)
			{
			global_manager.tipo_juego = 0;
			global_manager.equipo_actual = string.Empty;
			global_manager.cod_equipo_player = 0;
			global_manager.rival_actual = string.Empty;
			global_manager.cod_rival_actual = 0;
			global_manager.goles_player = 0;
			global_manager.goles_cpu = 0;
			global_manager.num_opciones_player = 5;
			global_manager.num_opciones_cpu = 5;
			global_manager.turno_por_jugar = 1;
			global_manager.sonido_btn.Play();
			Application.LoadLevel("MainMenu");
			}
		}
	}
