/*
 * Start menu for the cup. The load button is visible only while a save exists under the
 * EquipoPlayer key. A new cup wipes every saved key, resets the manager's cup state and opens team
 * selection. Loading restores the player's team and resumes at the table scene or the knockout
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CargarPartida : MonoBehaviour 
{

	public GlobalManager global_manager;
	public GameObject boton_cargar_partida;

	// Use this for initialization
	void Start () 
	{
		global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(PlayerPrefs.HasKey("EquipoPlayer"))
		{
			boton_cargar_partida.SetActive(true);
		}
		else
		{
			boton_cargar_partida.SetActive(false);
		}

		if(Input.GetKey(KeyCode.Escape))
		{
			Volver();
		}
	}

	public void StartNewGame()
	{

		// DeleteAll also removes EquipoPlayer, so the load button stays hidden until ComenzarFecha
		// saves again.
		PlayerPrefs.DeleteAll();
		global_manager.equipo_actual = string.Empty;
		global_manager.rival_actual = string.Empty;
		global_manager.cod_equipo_player = 0;
		global_manager.cod_rival_actual = 0;
		// The round counter restarts at 1, the first round that ComenzarFecha and the table screen
		// handle.
		global_manager.copa_fecha_num = 1;
		
		global_manager.cod_equipo_cpu = 0;
		global_manager.cod_equipo_cpu2 = 0;
		global_manager.cod_equipo_cpu3 = 0;
		
		global_manager.goles_player = 0;
		global_manager.goles_cpu = 0;
		
		global_manager.num_opciones_player = 5;
		global_manager.num_opciones_cpu = 5;

		global_manager.nombre_equi1_cpu = string.Empty;
		global_manager.nombre_equi2_cpu = string.Empty;
		global_manager.nombre_equi3_cpu = string.Empty;
		
		global_manager.puntos_player = 0;
		global_manager.puntos_cpu1 = 0;
		global_manager.puntos_cpu2 = 0;
		global_manager.puntos_cpu3 = 0;

		global_manager.cuartos_cpu1 = 0;
		global_manager.cuartos_cpu2 = 0;
		global_manager.cuartos_cpu3 = 0;
		global_manager.cuartos_cpu4 = 0;
		global_manager.cuartos_cpu5 = 0;
		global_manager.cuartos_cpu6 = 0;
		global_manager.cuartos_cpu7 = 0;
		
		global_manager.semis_cpu1 = 0;
		global_manager.semis_cpu2 = 0;
		global_manager.semis_cpu3 = 0;
		
		global_manager.final_cpu1 = 0;

		global_manager.sonido_btn.Play();
		Application.LoadLevel("EleccionCopa");
	}

	public void CargarJuego()
	{

		// Only the team code and name are copied into the manager here.
		global_manager.cod_equipo_player = PlayerPrefs.GetInt("CodPlayer");
		global_manager.equipo_actual = PlayerPrefs.GetString("EquipoPlayer");

		// A missing FechaJuego reads as 0 and takes this branch. Values above 3 take the knockout
		// branch, so exactly one scene load runs.
		if(PlayerPrefs.GetInt("FechaJuego")<=3)
		{
			global_manager.sonido_btn.Play();
			Application.LoadLevel("CopaTablaPosiciones");
		}

		if(PlayerPrefs.GetInt("FechaJuego")>3)
		{
			global_manager.sonido_btn.Play();
			Application.LoadLevel("EliminatoriasCopa");
		}

	}

	public void Volver()
	{
		global_manager.tipo_juego = 0;
		global_manager.sonido_btn.Play();
		Application.LoadLevel("MainMenu");
	}

}
