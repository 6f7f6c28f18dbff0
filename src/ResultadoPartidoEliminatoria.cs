/*
 * Result screen for a cup knockout match. Every frame it copies flags and scores from
 * GlobalManager and shows the victory, champion or defeat panel with matching music. SeguirCopa
 * advances the cup round and saves it in PlayerPrefs; SalirCopa leaves to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultadoPartidoEliminatoria : MonoBehaviour {
	public GlobalManager global_manager;
	public Image imagen_fondo; // identifica contenido del split.
	public Image band_player;
	public Image band_rival;
	public Text goles_player;
	public Text goles_rival;
	public GameObject panel_victoria;
	public GameObject panel_derrota;
	public GameObject panel_campeon;
	public Sprite imagen_victoria;
	public Sprite imagen_derrota;
	public Sprite imagen_campeon;
	public GameObject musica_perdio;
	public GameObject musica_gano;
	public Sprite[] banderas = new Sprite[16];
	// Use this for initialization
	void Start () {
		global_manager = GameObject.FindGameObjectWithTag ("GlobalManager").GetComponent<GlobalManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		if(global_manager){
			// Team codes start at 1, so code 1 maps to banderas[0] and code 16 to banderas[15]. A
			// player code of 0 leaves the flags and scores unset.
			if(global_manager.cod_equipo_player != 0){
				band_player.sprite = banderas[global_manager.cod_equipo_player-1];
				band_rival.sprite = banderas[global_manager.cod_rival_actual-1];
				goles_player.text = global_manager.goles_player.ToString();
				goles_rival.text = global_manager.goles_cpu.ToString();
			}
			// A draw falls into the else branch and shows as a defeat. A win shows the victory
			// panel when copa_fecha_num is 4 or 5, and the champion panel when it is 6.
			if(global_manager.goles_player > global_manager.goles_cpu){
				if(global_manager.copa_fecha_num>=4 && global_manager.copa_fecha_num<6){
					imagen_fondo.sprite = imagen_victoria;
					panel_victoria.SetActive(true);
				}
				if(global_manager.copa_fecha_num==6){
					imagen_fondo.sprite = imagen_campeon;
					panel_campeon.SetActive(true);
				}
				musica_gano.SetActive(true);
			}else{
				musica_perdio.SetActive(true);
				imagen_fondo.sprite = imagen_derrota;
				panel_derrota.SetActive(true);
			}
		}
			
	}

	public void SeguirCopa(){
		// The draw runs before the increment, so round 4 leads to SortearSemiFinal and round 5 to
		// SortearFinal. The new round number and the CPU team fields are then written to
		// PlayerPrefs.
		if(global_manager.copa_fecha_num==4){
			global_manager.SortearSemiFinal();
		}
		if(global_manager.copa_fecha_num==5){
			global_manager.SortearFinal();
		}
		global_manager.copa_fecha_num++;
		//guardamos datos copa
		PlayerPrefs.SetInt("FechaJuego", global_manager.copa_fecha_num);
		PlayerPrefs.SetInt("SemisCPU1",global_manager.semis_cpu1);
		PlayerPrefs.SetInt("SemisCPU2",global_manager.semis_cpu2);
		PlayerPrefs.SetInt("SemisCPU3", global_manager.semis_cpu3);
		PlayerPrefs.SetInt("FinalCPU1",global_manager.final_cpu1);
		Application.LoadLevel("EliminatoriasCopa");
	}

	public void SalirCopa(){
		global_manager.SalirCopa ();
		global_manager.sonido_btn.Play ();
		Application.LoadLevel("MainMenu");
	}
}
