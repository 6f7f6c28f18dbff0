/*
 * Result screen for a three-round group stage. It shows the player's score against the current
 * rival and a random score for the other two CPU teams, then ContinuarCopa awards points in
 * GlobalManager and moves on. The rival depends on copa_fecha_num: cpu1 in round 1, cpu2 in round
 * 2 and cpu3 in round 3, and the remaining two play each other. In round 3, Update sets
 * final_temporada, which sends ContinuarCopa to FinalPrimeraParteCopa instead of
 * CopaTablaPosiciones.
 */
using UnityEngine;
using UnityEngine.UI;
public class ResultadoPartidoLiguilla : MonoBehaviour {
	public GlobalManager global_manager;
	public Image equipo_player; // muestra equipo del jugador
	public Image equipo_rival; // equipo que juega contra el jugador
	public Image equipo_cpu_sobrante1; // equipo contra el que juegan los rivales sobrinates
	public Image equipo_cpu_sobrante2;
	public Text goles_player;
	public Text goles_rival;
	public Text goles_cpu_sobrante1;
	public Text goles_cpu_sobrante2;
	public int goles_sobrante1;
	public int goles_sobrante2;
	public bool final_temporada;
	public GameObject musica_perdio;
	public GameObject musica_gano;
	public Sprite[] banderas = new Sprite[16];

	// Use this for initialization
	void Start () {
		global_manager = GameObject.FindGameObjectWithTag ("GlobalManager").GetComponent<GlobalManager> ();
		// Random.Range with ints excludes the upper bound, so each of the other teams scores 0 to
		// 5 goals. The scores are drawn once per scene load.
		goles_sobrante1 = Random.Range (0, 6);
		goles_sobrante2 = Random.Range (0, 6);
	}
	
	// Update is called once per frame
	void Update () {
		if(global_manager){
			equipo_player.sprite = banderas[global_manager.cod_equipo_player-1];
			goles_player.text = global_manager.goles_player.ToString();
			goles_rival.text = global_manager.goles_cpu.ToString();
			goles_cpu_sobrante1.text = goles_sobrante1.ToString();
			goles_cpu_sobrante2.text = goles_sobrante2.ToString();

			// A draw is not a win, so it plays the losing music.
			if(global_manager.goles_player > global_manager.goles_cpu){
				musica_gano.SetActive(true);
			}else{
				musica_perdio.SetActive(true);
			}

			// The other pair is cod_equipo_cpu2 against cpu3 in round 1, cpu against cpu3 in round
			// 2, and cpu against cpu2 in round 3. Each flag index is the team code minus 1.
			if(global_manager.copa_fecha_num == 1){
				equipo_rival.sprite = banderas[global_manager.cod_rival_actual-1];
				equipo_cpu_sobrante1.sprite = banderas[global_manager.cod_equipo_cpu2-1];
				equipo_cpu_sobrante2.sprite = banderas[global_manager.cod_equipo_cpu3-1];
			}
			if(global_manager.copa_fecha_num == 2){
			
				equipo_rival.sprite = banderas[global_manager.cod_rival_actual-1];
				equipo_cpu_sobrante1.sprite = banderas[global_manager.cod_equipo_cpu-1];
				equipo_cpu_sobrante2.sprite = banderas[global_manager.cod_equipo_cpu3-1];
			}
			if(global_manager.copa_fecha_num == 3){
				
				equipo_rival.sprite = banderas[global_manager.cod_rival_actual-1];
				equipo_cpu_sobrante1.sprite = banderas[global_manager.cod_equipo_cpu-1];
				equipo_cpu_sobrante2.sprite = banderas[global_manager.cod_equipo_cpu2-1];
			}
			
			if(global_manager.copa_fecha_num == 3 ){
				final_temporada = true;
			}
		}
	}

	public void ContinuarCopa(){
		if(global_manager.copa_fecha_num == 1){
			// A player win gives the player 3 points. A draw or a loss gives 3 points to the
			// round's rival, so a draw earns the player nothing.
			if(global_manager.goles_player > global_manager.goles_cpu){
				global_manager.puntos_player+=3;
			}else{
				global_manager.puntos_cpu1+=3;
			}
			if(goles_sobrante1 > goles_sobrante2){
				global_manager.puntos_cpu2+=3;
			}
			if(goles_sobrante1 < goles_sobrante2){
				global_manager.puntos_cpu3+=3;
			}
			// Between the other two teams, a win gives 3 points and a draw gives 1 point to each.
			if(goles_sobrante1 == goles_sobrante2){
				global_manager.puntos_cpu2++;
				global_manager.puntos_cpu3+=1;
			}
		}
		if(global_manager.copa_fecha_num == 2){
			if(global_manager.goles_player > global_manager.goles_cpu){
				global_manager.puntos_player+=3;
 			}else{
				global_manager.puntos_cpu2+=3;
			}
			if(goles_sobrante1 > goles_sobrante2){
				global_manager.puntos_cpu1+=3;
			}
			if(goles_sobrante1 < goles_sobrante2){
				global_manager.puntos_cpu3+=3;
			}
			if(goles_sobrante1 == goles_sobrante2){
				global_manager.puntos_cpu1++;
				global_manager.puntos_cpu3+=1;
			}
		}
		if(global_manager.copa_fecha_num == 3){
			if(global_manager.goles_player > global_manager.goles_cpu){
				global_manager.puntos_player+=3;
			}else{
				global_manager.puntos_cpu3+=3;
			}
			if(goles_sobrante1 > goles_sobrante2){
				global_manager.puntos_cpu1+=3;
			}
			if(goles_sobrante1 < goles_sobrante2){
				global_manager.puntos_cpu2+=3;
			}
			if(goles_sobrante1 == goles_sobrante2){
				global_manager.puntos_cpu1++;
				global_manager.puntos_cpu2+=1;
			}
		}
		// The second block runs only if final_temporada was set by Update while copa_fecha_num was
		// 3. When this call bumps round 2 to 3, Update has not run yet, so the same call does not
		// also enter that block. Both blocks reset the goals, set the options to 5 and
		// turno_por_jugar to 1 for the next match.
		if(global_manager.copa_fecha_num < 3){
			global_manager.copa_fecha_num++; // INCREMENTA FECHA DEL CAMPEONATO (volver a click al boton siguiente que siempre sea la fecha 3)
			global_manager.sonido_btn.Play();
			global_manager.goles_player = 0;
			global_manager.goles_cpu = 0;
			global_manager.num_opciones_player = 5;
			global_manager.num_opciones_cpu = 5;
			global_manager.turno_por_jugar = 1;
			Application.LoadLevel("CopaTablaPosiciones");
		}
		if(final_temporada){
			global_manager.copa_fecha_num++; // INCREMENTA FECHA DEL CAMPEONATO (volver a click al boton siguiente que siempre sea la fecha 3)
			global_manager.sonido_btn.Play();
			global_manager.goles_player = 0;
			global_manager.goles_cpu = 0;
			global_manager.num_opciones_player = 5;
			global_manager.num_opciones_cpu = 5;
			global_manager.turno_por_jugar = 1;
			Application.LoadLevel("FinalPrimeraParteCopa");
		}
	}
}
