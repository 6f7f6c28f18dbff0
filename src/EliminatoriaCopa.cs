/*
 * Shows the cup's knockout bracket and starts the player's next match from it. Each frame, Update
 * reads the shared GlobalManager state. It resets the per-match counters and fills the
 * quarter-final, semi-final, final and champion slots according to how far copa_fecha_num has
 * advanced. Team codes stored in the GlobalManager select a flag from banderas and a name from
 * nombres_paises. JugarProxPartido is the button handler: it uses the same copa_fecha_num to pick
 * the rival or the closing scene, and writes the rival into the GlobalManager before the next
 * scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class EliminatoriaCopa : MonoBehaviour {

	/// <summary>
	/// Found by tag in Start; Update checks it before touching any UI, so the frames before Start
	/// runs draw nothing but the fonts.
	/// </summary>
	public GlobalManager global_manager;
	public Font fuente;

	// Banderas en Imágenes
	public Image player_band;
	public Image cpu1_band;
	public Image cpu2_band;
	public Image cpu3_band;
	public Image cpu4_band;
	public Image cpu5_band;
	public Image cpu6_band;
	public Image cpu7_band;

	public Image clasificado1_band;
	public Image clasificado2_band;
	public Image clasificado3_band;
	public Image clasificado4_band;
	public Image finalista1_band;
	public Image finalista2_band;
	public Image campeon_band;

	// Cuentas y Nombres en textos
	public Text player_name;
	public Text cpu1_name;
	public Text cpu2_name;
	public Text cpu3_name;
	public Text cpu4_name;
	public Text cpu5_name;
	public Text cpu6_name;
	public Text cpu7_name;

	public Text clasificado1_name;
	public Text clasificado2_name;
	public Text clasificado3_name;
	public Text clasificado4_name;
	public Text finalista1_name;
	public Text finalista2_name;
	public Text campeon_name;

	// Botones
	public GameObject boton_jugar;
	public GameObject boton_salir;

	/// <summary>
	/// Both arrays are indexed by team code minus one, so codes 1 to 16 map to slots 0 to 15; a
	/// code of 0 would give index -1.
	/// </summary>
	public Sprite[] banderas=new Sprite[16];
	public string[] nombres_paises=new string[16];

	// Use this for initialization
	void Start () {
		global_manager=GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
	}

	// Update is called once per frame
	void Update () {

		// The font is reassigned on every frame, not once, so a font changed in the Inspector
		// shows up at once on all fifteen labels.
		player_name.font = fuente; 
		cpu1_name.font = fuente; 
		cpu2_name.font = fuente; 
		cpu3_name.font = fuente; 
		cpu4_name.font = fuente;
		cpu5_name.font = fuente; 
		cpu6_name.font = fuente; 
		cpu7_name.font = fuente; 
		clasificado1_name.font = fuente;
		clasificado2_name.font = fuente; 
		clasificado3_name.font = fuente; 
		clasificado4_name.font = fuente; 
		finalista1_name.font = fuente;
		finalista2_name.font = fuente; 
		campeon_name.font = fuente; 

		if(global_manager) {

			// These counters are reset on every frame this screen is open, so any match loaded
			// from here starts at zero goals, turn 1 and 5 options for each side.
			global_manager.goles_player=0;
			global_manager.goles_cpu=0;
			global_manager.turno_por_jugar=1;
			global_manager.num_opciones_cpu=5;
			global_manager.num_opciones_player=5;

			// The thresholds are cumulative, so later dates redraw the earlier rounds too. For
			// example, copa_fecha_num 5 fills the quarter-final and semi-final slots, while the
			// final and champion slots keep their scene values.
			if(global_manager.copa_fecha_num>=4) {
				
				// Cuartos de Final
				player_band.sprite=banderas[global_manager.cod_equipo_player-1];
				cpu1_band.sprite=banderas[ global_manager.cuartos_cpu1-1 ];
				cpu2_band.sprite=banderas[ global_manager.cuartos_cpu2-1 ];
				cpu3_band.sprite=banderas[ global_manager.cuartos_cpu3-1 ];
				cpu4_band.sprite=banderas[ global_manager.cuartos_cpu4-1 ];
				cpu5_band.sprite=banderas[ global_manager.cuartos_cpu5-1 ];
				cpu6_band.sprite=banderas[ global_manager.cuartos_cpu6-1 ];
				cpu7_band.sprite=banderas[ global_manager.cuartos_cpu7-1 ];

				player_name.text=global_manager.equipo_actual;
				cpu1_name.text=nombres_paises[ global_manager.cuartos_cpu1-1 ];
				cpu2_name.text=nombres_paises[ global_manager.cuartos_cpu2-1 ];
				cpu3_name.text=nombres_paises[ global_manager.cuartos_cpu3-1 ];
				cpu4_name.text=nombres_paises[ global_manager.cuartos_cpu4-1 ];
				cpu5_name.text=nombres_paises[ global_manager.cuartos_cpu5-1 ];
				cpu6_name.text=nombres_paises[ global_manager.cuartos_cpu6-1 ];
				cpu7_name.text=nombres_paises[ global_manager.cuartos_cpu7-1 ];
			}
			if(global_manager.copa_fecha_num>=5) {
				// Semifinales
				clasificado1_band.sprite=banderas[global_manager.cod_equipo_player-1];
				clasificado2_band.sprite=banderas[ global_manager.semis_cpu1-1 ];
				clasificado3_band.sprite=banderas[ global_manager.semis_cpu2-1 ];
				clasificado4_band.sprite=banderas[ global_manager.semis_cpu3-1 ];

				clasificado1_name.text=nombres_paises[global_manager.cod_equipo_player-1];
				clasificado2_name.text=nombres_paises[global_manager.semis_cpu1-1];
				clasificado3_name.text=nombres_paises[global_manager.semis_cpu2-1];
				clasificado4_name.text=nombres_paises[global_manager.semis_cpu3-1];
			}
			if(global_manager.copa_fecha_num>=6) {
				// Final
				finalista1_band.sprite=banderas[global_manager.cod_equipo_player-1];
				finalista2_band.sprite=banderas[ global_manager.final_cpu1-1 ];

				finalista1_name.text=nombres_paises[global_manager.cod_equipo_player-1];
				finalista2_name.text=nombres_paises[global_manager.final_cpu1-1];
			}
			// The two tests split copa_fecha_num at 6, so exactly one of the two buttons is
			// active: play up to the final, exit after it.
			if(global_manager.copa_fecha_num<=6) {
				boton_jugar.SetActive(true);
				boton_salir.SetActive(false);
			}
			if(global_manager.copa_fecha_num>6) {
				boton_jugar.SetActive(false);
				boton_salir.SetActive(true);
				campeon_band.sprite=banderas[global_manager.cod_equipo_player-1];
				campeon_name.text=nombres_paises[global_manager.cod_equipo_player-1];
			}
		}
	}

	/// <summary>
	/// The rival is always the first CPU entry of the current round: cuartos_cpu1, semis_cpu1 or
	/// final_cpu1. Its code and name are stored in the GlobalManager for the Cancha scene. Past
	/// date 6 it loads CampeonCopa instead, and below 4 nothing happens. Each branch plays the
	/// button sound before changing scene.
	/// </summary>
	public void JugarProxPartido() {
		
		if(global_manager.copa_fecha_num==4) {
			// Jugar Cuartos de Final
			global_manager.cod_rival_actual=global_manager.cuartos_cpu1;
			global_manager.rival_actual=nombres_paises[ global_manager.cuartos_cpu1-1 ];
			global_manager.sonido_btn.Play();
			Application.LoadLevel("Cancha");
		}
		if(global_manager.copa_fecha_num==5) {
			// Jugar SemiFinal
			global_manager.cod_rival_actual=global_manager.semis_cpu1;
			global_manager.rival_actual=nombres_paises[ global_manager.semis_cpu1-1 ];
			global_manager.sonido_btn.Play();
			Application.LoadLevel("Cancha");
		}
		if(global_manager.copa_fecha_num==6) {
			// Jugar Final
			global_manager.cod_rival_actual=global_manager.final_cpu1;
			global_manager.rival_actual=nombres_paises[ global_manager.final_cpu1-1 ];
			global_manager.sonido_btn.Play();
			Application.LoadLevel("Cancha");
		}
		if(global_manager.copa_fecha_num>6) {
			global_manager.sonido_btn.Play();
			Application.LoadLevel("CampeonCopa");
		}
	}
}
