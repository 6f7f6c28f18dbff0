/*
 * Ranks the four teams of the player's cup group by points and decides whether the player goes on
 * to the knockout rounds. Update reads the points of the player and three CPU teams from the
 * shared GlobalManager on every frame. It fills the four ranking rows through a chain of
 * comparisons, with ties going to the earlier team in the order player, cpu1, cpu2, cpu3. Along
 * the way it records which teams took the top two places in the boolean flags, then shows the
 * matching message and music. SeguirCopa, the button handler, reads those flags. If the player
 * qualified, it writes the qualifying CPU team into the quarter-final bracket and saves the
 * bracket to PlayerPrefs; otherwise it leaves the cup.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalPrimeraParteCopa : MonoBehaviour {

	public GlobalManager global_manager;
	public Text titulo_resultado;
	public Image band_rank1;
	public Image band_rank2;
	public Image band_rank3;
	public Image band_rank4;
	public Text nombre_equ_rank1;
	public Text nombre_equ_rank2;
	public Text nombre_equ_rank3;
	public Text nombre_equ_rank4;
	public Text pts_rank1;
	public Text pts_rank2;
	public Text pts_rank3;
	public Text pts_rank4;

	/// <summary>
	/// Set by Update on every frame and read by SeguirCopa, so the button only reflects a ranking
	/// after at least one Update has run.
	/// </summary>
	public bool player_clasificado;
	// para saber si necesitamos jugar mas partidos o ya clasificamos
	public bool cpu1_clasificado;
	public bool cpu2_clasificado;
	public bool cpu3_clasificado;
	// para saber quien fue al global_manager y poderlo guardar en ese objeto

	public GameObject musica_perdio;
	public GameObject musica_gano;

	/// <summary>
	/// Indexed by team code minus one, the same mapping used for every flag lookup here.
	/// </summary>
	public Sprite[] banderas=new Sprite[16];

	// Use this for initialization
	void Start () {
		global_manager=GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
	}

	// Update is called once per frame
	void Update () {

		if(global_manager) { 
			// A player code of 0 would index banderas at -1, so ranking is skipped until a team is
			// chosen.
			if(global_manager.cod_equipo_player != 0) {

				// The three CPU point totals are read under separate field names, while their
				// codes and names come from cod_equipo_cpu, cod_equipo_cpu2 and cod_equipo_cpu3.
				int play_pts=global_manager.puntos_player;
				int cpu1_pts=global_manager.puntos_cpu1;
				int cpu2_pts=global_manager.puntos_cpu2;
				int cpu3_pts=global_manager.puntos_cpu3;

				// First place compares with >= against later teams and > against earlier ones, so
				// a tie goes to the earlier team. For example, with the player and cpu1 both on 6,
				// only the player branch matches.
				if(play_pts>=cpu1_pts && play_pts>=cpu2_pts && play_pts>=cpu3_pts) {
					band_rank1.sprite=banderas[global_manager.cod_equipo_player-1];
					nombre_equ_rank1.text=global_manager.equipo_actual;
					pts_rank1.text=global_manager.puntos_player.ToString();
					player_clasificado=true;
				}
				if(cpu1_pts>play_pts && cpu1_pts>=cpu2_pts && cpu1_pts>=cpu3_pts) {
					band_rank1.sprite=banderas[global_manager.cod_equipo_cpu-1];
					nombre_equ_rank1.text=global_manager.nombre_equi1_cpu;
					pts_rank1.text=global_manager.puntos_cpu1.ToString();
					cpu1_clasificado=true;
				}
				if(cpu2_pts>play_pts && cpu2_pts>cpu1_pts && cpu2_pts>=cpu3_pts) {
					band_rank1.sprite=banderas[global_manager.cod_equipo_cpu2-1];
					nombre_equ_rank1.text=global_manager.nombre_equi2_cpu;
					pts_rank1.text=global_manager.puntos_cpu2.ToString();
					cpu2_clasificado=true;
				}
				if(cpu3_pts>play_pts && cpu3_pts>cpu1_pts && cpu3_pts>cpu2_pts) {
					band_rank1.sprite=banderas[global_manager.cod_equipo_cpu3-1];
					nombre_equ_rank1.text=global_manager.nombre_equi3_cpu;
					pts_rank1.text=global_manager.puntos_cpu3.ToString();
					cpu3_clasificado=true;
				}

				// Each of the three player tests for second place means exactly one other team has
				// more points. Ties with teams below the player still count in its favour.
				if(play_pts<cpu1_pts && play_pts>=cpu2_pts && play_pts>=cpu3_pts) {
					band_rank2.sprite=banderas[global_manager.cod_equipo_player-1];
					nombre_equ_rank2.text=global_manager.equipo_actual;
					pts_rank2.text=global_manager.puntos_player.ToString();
					player_clasificado=true;
				}
				if(play_pts>=cpu1_pts && play_pts<cpu2_pts && play_pts>=cpu3_pts) {
					band_rank2.sprite=banderas[global_manager.cod_equipo_player-1];
					nombre_equ_rank2.text=global_manager.equipo_actual;
					pts_rank2.text=global_manager.puntos_player.ToString();
					player_clasificado=true;
				}
				if(play_pts>=cpu1_pts && play_pts>=cpu2_pts && play_pts<cpu3_pts) {
					band_rank2.sprite=banderas[global_manager.cod_equipo_player-1];
					nombre_equ_rank2.text=global_manager.equipo_actual;
					pts_rank2.text=global_manager.puntos_player.ToString();
					player_clasificado=true;
				}
				
				// Example with points player 6, cpu1 4, cpu2 4, cpu3 1: the player takes first
				// place. Here cpu1 takes second, since 4<=6, 4>=4 and 4>=1. The cpu2 test at the
				// next block fails on 4>4, so cpu2 drops to third and cpu3 to fourth.
				if(cpu1_pts<=play_pts &&  cpu1_pts>=cpu2_pts && cpu1_pts>=cpu3_pts) {
					band_rank2.sprite=banderas[global_manager.cod_equipo_cpu-1];
					nombre_equ_rank2.text=global_manager.nombre_equi1_cpu;
					pts_rank2.text=global_manager.puntos_cpu1.ToString();
					cpu1_clasificado=true;
				}
				if(cpu1_pts>play_pts && cpu1_pts<cpu2_pts && cpu1_pts>=cpu3_pts) {
					band_rank2.sprite=banderas[global_manager.cod_equipo_cpu-1];
					nombre_equ_rank2.text=global_manager.nombre_equi1_cpu;
					pts_rank2.text=global_manager.puntos_cpu1.ToString();
					cpu1_clasificado=true;
				}
				if(cpu1_pts>play_pts && cpu1_pts>=cpu2_pts && cpu1_pts<=cpu3_pts) {
					band_rank2.sprite=banderas[global_manager.cod_equipo_cpu-1];
					nombre_equ_rank2.text=global_manager.nombre_equi1_cpu;
					pts_rank2.text=global_manager.puntos_cpu1.ToString();
					cpu1_clasificado=true;
				}
				
				// cpu2 needs strictly more than cpu1 but only at least as much as cpu3, following
				// the same earlier-team-wins rule.
				if(cpu2_pts<=play_pts && cpu2_pts>cpu1_pts && cpu2_pts>=cpu3_pts) {
					band_rank2.sprite=banderas[global_manager.cod_equipo_cpu2-1];
					nombre_equ_rank2.text=global_manager.nombre_equi2_cpu;
					pts_rank2.text=global_manager.puntos_cpu2.ToString();
					cpu2_clasificado=true;
				}
				if(cpu2_pts>play_pts && cpu2_pts<=cpu1_pts && cpu2_pts>=cpu3_pts) {
					band_rank2.sprite=banderas[global_manager.cod_equipo_cpu2-1];
					nombre_equ_rank2.text=global_manager.nombre_equi2_cpu;
					pts_rank2.text=global_manager.puntos_cpu2.ToString();
					cpu2_clasificado=true;
				}
				if(cpu2_pts>play_pts && cpu2_pts>cpu1_pts && cpu2_pts<=cpu3_pts) {
					band_rank2.sprite=banderas[global_manager.cod_equipo_cpu2-1];
					nombre_equ_rank2.text=global_manager.nombre_equi2_cpu;
					pts_rank2.text=global_manager.puntos_cpu2.ToString();
					cpu2_clasificado=true;
				}
				
				if(cpu3_pts<=play_pts && cpu3_pts>cpu1_pts && cpu3_pts>cpu2_pts) {
					band_rank2.sprite=banderas[global_manager.cod_equipo_cpu3-1];
					nombre_equ_rank2.text=global_manager.nombre_equi3_cpu;
					pts_rank2.text=global_manager.puntos_cpu3.ToString();
					cpu3_clasificado=true;
				}
				if(cpu3_pts>play_pts && cpu3_pts<=cpu1_pts && cpu3_pts>cpu2_pts) {
					band_rank2.sprite=banderas[global_manager.cod_equipo_cpu3-1];
					nombre_equ_rank2.text=global_manager.nombre_equi3_cpu;
					pts_rank2.text=global_manager.puntos_cpu3.ToString();
					cpu3_clasificado=true;
				}
				if(cpu3_pts>play_pts && cpu3_pts>cpu1_pts && cpu3_pts<=cpu2_pts) {
					band_rank2.sprite=banderas[global_manager.cod_equipo_cpu3-1];
					nombre_equ_rank2.text=global_manager.nombre_equi3_cpu;
					pts_rank2.text=global_manager.puntos_cpu3.ToString();
					cpu3_clasificado=true;
				}
				
				// In the third and fourth place branches, player_clasificado is set to false, so a
				// player ranked 3 or 4 sees the losing message.
				if(play_pts<cpu1_pts && play_pts<cpu2_pts && play_pts>=cpu3_pts) {
					band_rank3.sprite=banderas[global_manager.cod_equipo_player-1];
					nombre_equ_rank3.text=global_manager.equipo_actual;
					pts_rank3.text=global_manager.puntos_player.ToString();
					player_clasificado=false;
				}
				if(play_pts<cpu1_pts && play_pts<cpu3_pts && play_pts>=cpu2_pts) {
					band_rank3.sprite=banderas[global_manager.cod_equipo_player-1];
					nombre_equ_rank3.text=global_manager.equipo_actual;
					pts_rank3.text=global_manager.puntos_player.ToString();
					player_clasificado=false;
				}
				if(play_pts<cpu2_pts && play_pts<cpu3_pts && play_pts>=cpu1_pts) {
					band_rank3.sprite=banderas[global_manager.cod_equipo_player-1];
					nombre_equ_rank3.text=global_manager.equipo_actual;
					pts_rank3.text=global_manager.puntos_player.ToString();
					player_clasificado=false;
				}
				
				// Unlike the other teams, these cpu1 third-place branches only fill the row and
				// leave cpu1_clasificado unchanged.
				if(cpu1_pts<=play_pts && cpu1_pts<cpu2_pts && cpu1_pts>=cpu3_pts) {
					band_rank3.sprite=banderas[global_manager.cod_equipo_cpu-1];
					nombre_equ_rank3.text=global_manager.nombre_equi1_cpu;
					pts_rank3.text=global_manager.puntos_cpu1.ToString();
				}
				if(cpu1_pts<=play_pts && cpu1_pts<cpu3_pts && cpu1_pts>=cpu2_pts) {
					band_rank3.sprite=banderas[global_manager.cod_equipo_cpu-1];
					nombre_equ_rank3.text=global_manager.nombre_equi1_cpu;
					pts_rank3.text=global_manager.puntos_cpu1.ToString();
				}
				if(cpu1_pts<cpu2_pts && cpu1_pts<cpu3_pts && cpu1_pts>play_pts) {
					band_rank3.sprite=banderas[global_manager.cod_equipo_cpu-1];
					nombre_equ_rank3.text=global_manager.nombre_equi1_cpu;
					pts_rank3.text=global_manager.puntos_cpu1.ToString();
				}
				
				if(cpu2_pts<=play_pts && cpu2_pts<=cpu1_pts && cpu2_pts>=cpu3_pts) {
					band_rank3.sprite=banderas[global_manager.cod_equipo_cpu2-1];
					nombre_equ_rank3.text=global_manager.nombre_equi2_cpu;
					pts_rank3.text=global_manager.puntos_cpu2.ToString();
					cpu2_clasificado=false;
				}
				if(cpu2_pts<=play_pts && cpu2_pts<cpu3_pts && cpu2_pts>cpu1_pts) {
					band_rank3.sprite=banderas[global_manager.cod_equipo_cpu2-1];
					nombre_equ_rank3.text=global_manager.nombre_equi2_cpu;
					pts_rank3.text=global_manager.puntos_cpu2.ToString();
					cpu2_clasificado=false;
				}
				if(cpu2_pts<=cpu1_pts && cpu2_pts<cpu3_pts && cpu2_pts>play_pts) {
					band_rank3.sprite=banderas[global_manager.cod_equipo_cpu2-1];
					nombre_equ_rank3.text=global_manager.nombre_equi2_cpu;
					pts_rank3.text=global_manager.puntos_cpu2.ToString();
					cpu2_clasificado=false;
				}
				
				if(cpu3_pts<=play_pts && cpu3_pts<=cpu1_pts && cpu3_pts>cpu2_pts) {
					band_rank3.sprite=banderas[global_manager.cod_equipo_cpu3-1];
					nombre_equ_rank3.text=global_manager.nombre_equi3_cpu;
					pts_rank3.text=global_manager.puntos_cpu3.ToString();
					cpu3_clasificado=false;
				}
				if(cpu3_pts<=play_pts && cpu3_pts<=cpu2_pts && cpu3_pts>cpu1_pts) {
					band_rank3.sprite=banderas[global_manager.cod_equipo_cpu3-1];
					nombre_equ_rank3.text=global_manager.nombre_equi3_cpu;
					pts_rank3.text=global_manager.puntos_cpu3.ToString();
					cpu3_clasificado=false;
				}
				if(cpu3_pts<=cpu1_pts && cpu3_pts<=cpu2_pts && cpu3_pts>play_pts) {
					band_rank3.sprite=banderas[global_manager.cod_equipo_cpu3-1];
					nombre_equ_rank3.text=global_manager.nombre_equi3_cpu;
					pts_rank3.text=global_manager.puntos_cpu3.ToString();
					cpu3_clasificado=false;
				}
				
				// The player is last only when every CPU team has strictly more points; any tie
				// keeps the player higher.
				if(play_pts<cpu1_pts && play_pts<cpu2_pts && play_pts<cpu3_pts) {
					band_rank4.sprite=banderas[global_manager.cod_equipo_player-1];
					nombre_equ_rank4.text=global_manager.equipo_actual;
					pts_rank4.text=global_manager.puntos_player.ToString();
					player_clasificado=false;
				}
				
				if(cpu1_pts<=play_pts && cpu1_pts<cpu2_pts && cpu1_pts<cpu3_pts) {
					band_rank4.sprite=banderas[global_manager.cod_equipo_cpu-1];
					nombre_equ_rank4.text=global_manager.nombre_equi1_cpu;
					pts_rank4.text=global_manager.puntos_cpu1.ToString();
					cpu1_clasificado=false;
				}
				if(cpu2_pts<=play_pts && cpu2_pts<=cpu1_pts && cpu2_pts<cpu3_pts) {
					band_rank4.sprite=banderas[global_manager.cod_equipo_cpu2-1];
					nombre_equ_rank4.text=global_manager.nombre_equi2_cpu;
					pts_rank4.text=global_manager.puntos_cpu2.ToString();
					cpu2_clasificado=false;
				}
				// With all comparisons <=, cpu3 takes fourth place whenever it is tied with or
				// below every other team.
				if(cpu3_pts<=play_pts && cpu3_pts<=cpu1_pts && cpu3_pts<=cpu2_pts) {
					band_rank4.sprite=banderas[global_manager.cod_equipo_cpu3-1];
					nombre_equ_rank4.text=global_manager.nombre_equi3_cpu;
					pts_rank4.text=global_manager.puntos_cpu3.ToString();
					cpu3_clasificado=false;
				}


				// The message and music depend only on the flag left by the branches above in this
				// same frame.
				if(player_clasificado==true) {
					titulo_resultado.text="Felicitaciones, pasas a la siguiente ronda.";
					musica_gano.SetActive(true);
				}
				else {
					titulo_resultado.text="Lo sentimos, no has podido clasificar.";
					musica_perdio.SetActive(true);
				}
				
			}

		}

	}

	/// <summary>
	/// The flags come from the last Update frame. Both outcomes play the button sound, and both end
	/// by loading another scene.
	/// </summary>
	public void SeguirCopa() {

		if(player_clasificado==true) {
			global_manager.sonido_btn.Play();
			// Guardamos la clasificación en el global manager antes de pasar a otra escena
			if(cpu1_clasificado) global_manager.cuartos_cpu7=global_manager.cod_equipo_cpu;
			if(cpu2_clasificado) global_manager.cuartos_cpu7=global_manager.cod_equipo_cpu2;
			if(cpu3_clasificado) global_manager.cuartos_cpu7=global_manager.cod_equipo_cpu3;

			// The date and all seven quarter-final CPU codes are saved, so the bracket shown in
			// EliminatoriasCopa can be restored later.
			PlayerPrefs.SetInt("FechaJuego",global_manager.copa_fecha_num);
			PlayerPrefs.SetInt("CuartosCPU1",global_manager.cuartos_cpu1);
			PlayerPrefs.SetInt("CuartosCPU2",global_manager.cuartos_cpu2);
			PlayerPrefs.SetInt("CuartosCPU3",global_manager.cuartos_cpu3);
			PlayerPrefs.SetInt("CuartosCPU4",global_manager.cuartos_cpu4);
			PlayerPrefs.SetInt("CuartosCPU5",global_manager.cuartos_cpu5);
			PlayerPrefs.SetInt("CuartosCPU6",global_manager.cuartos_cpu6);
			PlayerPrefs.SetInt("CuartosCPU7",global_manager.cuartos_cpu7);
			Application.LoadLevel("EliminatoriasCopa");
		}
		else {
			// SalirCopa runs before the scene change, so any cup state it alters is settled before
			// MainMenu loads.
			global_manager.SalirCopa();
			global_manager.sonido_btn.Play();
			Application.LoadLevel("MainMenu");
		}
	}
}
