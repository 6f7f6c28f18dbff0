/*
 * Drives the cup's group table screen. Every frame it reads the player's and the three CPU teams'
 * codes, points and round number from the shared GlobalManager, then paints the group label, the
 * round label, the current fixture flags and a four-row standings table. Team codes run from 1 to
 * 16 and select a sprite in banderas as code minus one. ComenzarFecha picks the round's rival,
 * writes the cup state to PlayerPrefs and loads the match scene. Salir clears the player's
 * selection and match counters and returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CalendarioJuegosCopa : MonoBehaviour 
{
	/// <summary>
	/// Found by tag in Start, so any value assigned in the inspector is replaced. It holds all the
	/// cup state this screen reads and writes, and neither button method checks it for null.
	/// </summary>
	public GlobalManager global_manager;

	public Text nombre_grupo;
	public Text numero_fecha;
	//cajetines rankings
	public Image band_rank1;
	public Text nombre_equ_rank1;
	public Text pts_rank1;
	public Image band_rank2;
	public Text nombre_equ_rank2;
	public Text pts_rank2;
	public Image band_rank3;
	public Text nombre_equ_rank3;
	public Text pts_rank3;
	public Image band_rank4;
	public Text nombre_equ_rank4;
	public Text pts_rank4;

	//cajetines imagenes partido actual
	public Image bandera_player_fecha_actual;
	/// <summary>
	/// Slot for the current round's rival; the two slots that follow show the group's other CPU
	/// teams. Update rotates which CPU code fills which slot according to copa_fecha_num.
	/// </summary>
	public Image bandera_cpu1_rival_actual;
	public Image bandera_cpu2_sobrante_actual;
	public Image bandera_cpu3_sobrante_actual;

	/// <summary>
	/// Indexed by team code minus one, so it needs sixteen sprites in code order. For example, code
	/// 1 reads banderas[0] and code 16 reads banderas[15].
	/// </summary>
	public Sprite[] banderas = new Sprite[16];

	// Use this for initialization
	void Start () 
	{
		// Throws if no object carries the GlobalManager tag, because GetComponent is then called
		// on null.
		global_manager = GameObject.FindGameObjectWithTag("GlobalManager").GetComponent<GlobalManager>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Unity's object test is false for a missing or destroyed manager, so nothing is painted
		// and nothing throws. The Escape check below still runs.
		if(global_manager)
		{

			// Code 0 means no team is chosen. Skipping here avoids reading banderas[-1] and leaves
			// the standings as they were.
			if(global_manager.cod_equipo_player != 0)
			{
				bandera_player_fecha_actual.sprite = banderas[global_manager.cod_equipo_player - 1];

				// Recomputed every frame, so the table follows point changes without an explicit
				// refresh.
				OrdenarRankings();
				
			}

			// Each group is a fixed set of four codes. A code in none of the four sets leaves the
			// label unchanged. Example: code 7 passes only the second test and shows GRUPO B.
			if(global_manager.cod_equipo_player==5 || global_manager.cod_equipo_player==6 || 
			   global_manager.cod_equipo_player==12 || global_manager.cod_equipo_player==15)
			{
				nombre_grupo.text = "GRUPO A";
			}

			if(global_manager.cod_equipo_player==3 || global_manager.cod_equipo_player==7 || 
			   global_manager.cod_equipo_player==8 || global_manager.cod_equipo_player==13)
			{
				nombre_grupo.text = "GRUPO B";
			}

			if(global_manager.cod_equipo_player==9 || global_manager.cod_equipo_player==10 || 
			   global_manager.cod_equipo_player==14 || global_manager.cod_equipo_player==16)
			{
				nombre_grupo.text = "GRUPO C";
			}

			if(global_manager.cod_equipo_player==1 || global_manager.cod_equipo_player==2 || 
			   global_manager.cod_equipo_player==4 || global_manager.cod_equipo_player==11)
			{
				nombre_grupo.text = "GRUPO D";
			}

			// Values of copa_fecha_num other than 1 to 3 still print here but leave the fixture
			// flags as they were last set.
			numero_fecha.text = "FECHA " + global_manager.copa_fecha_num.ToString();

			// The first slot must show the same team that ComenzarFecha makes the rival for this
			// round: cod_equipo_cpu in round 1, cod_equipo_cpu2 in round 2 and cod_equipo_cpu3 in
			// round 3.
			if(global_manager.copa_fecha_num==1)
			{
				bandera_cpu1_rival_actual.sprite = banderas[global_manager.cod_equipo_cpu - 1];
				bandera_cpu2_sobrante_actual.sprite = banderas[global_manager.cod_equipo_cpu2 - 1];
				bandera_cpu3_sobrante_actual.sprite = banderas[global_manager.cod_equipo_cpu3 - 1];
			}

			if(global_manager.copa_fecha_num==2)
			{
				bandera_cpu1_rival_actual.sprite = banderas[global_manager.cod_equipo_cpu2 - 1];
				bandera_cpu2_sobrante_actual.sprite = banderas[global_manager.cod_equipo_cpu - 1];
				bandera_cpu3_sobrante_actual.sprite = banderas[global_manager.cod_equipo_cpu3 - 1];
			}

			// In round 3 the first-round rival moves to the last slot. Across the three rounds,
			// each CPU code takes the rival slot once.
			if(global_manager.copa_fecha_num==3)
			{
				bandera_cpu1_rival_actual.sprite = banderas[global_manager.cod_equipo_cpu3 - 1];
				bandera_cpu2_sobrante_actual.sprite = banderas[global_manager.cod_equipo_cpu2 - 1];
				bandera_cpu3_sobrante_actual.sprite = banderas[global_manager.cod_equipo_cpu - 1];
			}

		}

		// GetKey is true on every frame the key is held, so Salir runs on each of those frames
		// until the menu scene takes over.
		if(Input.GetKey(KeyCode.Escape))
		{
			Salir();
		}
	}

	/// <summary>
	/// Called by the play button. It copies the round's rival name and code into the manager, then
	/// saves the cup state under fixed PlayerPrefs keys before the scene changes. With a round
	/// outside 1 to 3, the previously stored rival is kept.
	/// </summary>
	public void ComenzarFecha()
	{
		if(global_manager.copa_fecha_num==1)
		{
			global_manager.rival_actual = global_manager.nombre_equi1_cpu;
			global_manager.cod_rival_actual = global_manager.cod_equipo_cpu;
		}

		if(global_manager.copa_fecha_num==2)
		{
			global_manager.rival_actual = global_manager.nombre_equi2_cpu;
			global_manager.cod_rival_actual = global_manager.cod_equipo_cpu2;
		}

		if(global_manager.copa_fecha_num==3)
		{
			global_manager.rival_actual = global_manager.nombre_equi3_cpu;
			global_manager.cod_rival_actual = global_manager.cod_equipo_cpu3;
		}

		global_manager.sonido_btn.Play();
		// CargarPartida depends on these keys. The presence of EquipoPlayer shows its load button,
		// and FechaJuego chooses between the table scene and the knockout scene.
		PlayerPrefs.SetString("EquipoPlayer", global_manager.equipo_actual);
		PlayerPrefs.SetInt("CodPlayer", global_manager.cod_equipo_player);
		PlayerPrefs.SetString("EquipoRival", global_manager.rival_actual);
		PlayerPrefs.SetInt("FechaJuego", global_manager.copa_fecha_num);
		PlayerPrefs.SetInt("CodCPU1", global_manager.cod_equipo_cpu);
		PlayerPrefs.SetInt("CodCPU2", global_manager.cod_equipo_cpu2);
		PlayerPrefs.SetInt("CodCPU3", global_manager.cod_equipo_cpu3);
		PlayerPrefs.SetString("NombreCPU1", global_manager.nombre_equi1_cpu);
		PlayerPrefs.SetString("NombreCPU2", global_manager.nombre_equi2_cpu);
		PlayerPrefs.SetString("NombreCPU3", global_manager.nombre_equi3_cpu);
		PlayerPrefs.SetInt("PuntosPlayer", global_manager.puntos_player);
		PlayerPrefs.SetInt("PuntosCPU1", global_manager.puntos_cpu1);
		PlayerPrefs.SetInt("PuntosCPU2", global_manager.puntos_cpu2);
		PlayerPrefs.SetInt("PuntosCPU3", global_manager.puntos_cpu3);

		// The save happens before the load, so the stored state is the state before this round's
		// match.
		Application.LoadLevel("Cancha");

	}


	/// <summary>
	/// Fills the four rank boxes by comparing the four point totals pairwise rather than sorting
	/// them. Each slot is written by whichever of its blocks last matches, because every block for
	/// a slot writes the same three widgets. Example: player 3, cpu1 6, cpu2 1, cpu3 4 fills the
	/// boxes with cpu1, cpu3, player, cpu2.
	/// </summary>
	void OrdenarRankings()
	{
		int ptsplayer = global_manager.puntos_player;
		int ptscpu1 = global_manager.puntos_cpu1;
		int ptscpu2 = global_manager.puntos_cpu2;
		int ptscpu3 = global_manager.puntos_cpu3;

		// Top slot: the player's tests use >=, so the player wins every tie. cpu1 loses ties only
		// to the player, cpu2 loses them to the player and cpu1, and cpu3 must be strictly ahead
		// of all three. Exactly one block therefore matches; with all four teams on 0 points, the
		// player is first.
		if(ptsplayer>=ptscpu1 && ptsplayer>=ptscpu2 && ptsplayer>=ptscpu3)
		{
			band_rank1.sprite = banderas[global_manager.cod_equipo_player - 1];
			nombre_equ_rank1.text = global_manager.equipo_actual;
			pts_rank1.text = global_manager.puntos_player.ToString();
		}
		
		if(ptscpu1>ptsplayer && ptscpu1>=ptscpu2 && ptscpu1>=ptscpu3)
		{
			band_rank1.sprite = banderas[global_manager.cod_equipo_cpu - 1];
			nombre_equ_rank1.text = global_manager.nombre_equi1_cpu;
			pts_rank1.text = global_manager.puntos_cpu1.ToString();
		}
		
		if(ptscpu2>ptsplayer && ptscpu2>ptscpu1 && ptscpu2>=ptscpu3)
		{
			band_rank1.sprite = banderas[global_manager.cod_equipo_cpu2 - 1];
			nombre_equ_rank1.text = global_manager.nombre_equi2_cpu;
			pts_rank1.text = global_manager.puntos_cpu2.ToString();
		}
		
		if(ptscpu3>ptsplayer && ptscpu3>ptscpu1 && ptscpu3>ptscpu2)
		{
			band_rank1.sprite = banderas[global_manager.cod_equipo_cpu3 - 1];
			nombre_equ_rank1.text = global_manager.nombre_equi3_cpu;
			pts_rank1.text = global_manager.puntos_cpu3.ToString();

		}
		
		// Second slot: each team has three blocks, one for each other team that could be the only
		// one above it. With the example totals, only the cpu3 block requiring cpu3 above the
		// player, at most cpu1 and above cpu2 matches.
		if(ptsplayer<ptscpu1 && ptsplayer>=ptscpu2 && ptsplayer>=ptscpu3)
		{
			band_rank2.sprite = banderas[global_manager.cod_equipo_player - 1];
			nombre_equ_rank2.text = global_manager.equipo_actual;
			pts_rank2.text = global_manager.puntos_player.ToString();
		}
		
		if(ptsplayer>=ptscpu1 && ptsplayer<ptscpu2 && ptsplayer>=ptscpu3)
		{
			band_rank2.sprite = banderas[global_manager.cod_equipo_player - 1];
			nombre_equ_rank2.text = global_manager.equipo_actual;
			pts_rank2.text = global_manager.puntos_player.ToString();
		}
		
		if(ptsplayer>=ptscpu1 && ptsplayer>=ptscpu2 && ptsplayer<ptscpu3)
		{
			band_rank2.sprite = banderas[global_manager.cod_equipo_player - 1];
			nombre_equ_rank2.text = global_manager.equipo_actual;
			pts_rank2.text = global_manager.puntos_player.ToString();
		}
		
		if(ptscpu1<=ptsplayer && ptscpu1>=ptscpu2 && ptscpu1>=ptscpu3)
		{
			band_rank2.sprite = banderas[global_manager.cod_equipo_cpu - 1];
			nombre_equ_rank2.text = global_manager.nombre_equi1_cpu;
			pts_rank2.text = global_manager.puntos_cpu1.ToString();
		}
		
		if(ptscpu1>ptsplayer && ptscpu1<ptscpu2 && ptscpu1>=ptscpu3)
		{
			band_rank2.sprite = banderas[global_manager.cod_equipo_cpu - 1];
			nombre_equ_rank2.text = global_manager.nombre_equi1_cpu;
			pts_rank2.text = global_manager.puntos_cpu1.ToString();
		}
		
		if(ptscpu1>ptsplayer && ptscpu1>=ptscpu2 && ptscpu1<=ptscpu3)
		{
			band_rank2.sprite = banderas[global_manager.cod_equipo_cpu - 1];
			nombre_equ_rank2.text = global_manager.nombre_equi1_cpu;
			pts_rank2.text = global_manager.puntos_cpu1.ToString();
		}
		
		if(ptscpu2<=ptsplayer && ptscpu2>ptscpu1 && ptscpu2>=ptscpu3)
		{
			band_rank2.sprite = banderas[global_manager.cod_equipo_cpu2 - 1];
			nombre_equ_rank2.text = global_manager.nombre_equi2_cpu;
			pts_rank2.text = global_manager.puntos_cpu2.ToString();
		}
		
		if(ptscpu2>ptsplayer && ptscpu2<=ptscpu1 && ptscpu2>=ptscpu3)
		{
			band_rank2.sprite = banderas[global_manager.cod_equipo_cpu2 - 1];
			nombre_equ_rank2.text = global_manager.nombre_equi2_cpu;
			pts_rank2.text = global_manager.puntos_cpu2.ToString();
		}
		
		if(ptscpu2>ptsplayer && ptscpu2>ptscpu1 && ptscpu2<=ptscpu3)
		{
			band_rank2.sprite = banderas[global_manager.cod_equipo_cpu2 - 1];
			nombre_equ_rank2.text = global_manager.nombre_equi2_cpu;
			pts_rank2.text = global_manager.puntos_cpu2.ToString();
		}
		
		if(ptscpu3<=ptsplayer && ptscpu3>ptscpu1 && ptscpu3>ptscpu2)
		{
			band_rank2.sprite = banderas[global_manager.cod_equipo_cpu3 - 1];
			nombre_equ_rank2.text = global_manager.nombre_equi3_cpu;
			pts_rank2.text = global_manager.puntos_cpu3.ToString();
		}
		
		if(ptscpu3>ptsplayer && ptscpu3<=ptscpu1 && ptscpu3>ptscpu2)
		{
			band_rank2.sprite = banderas[global_manager.cod_equipo_cpu3 - 1];
			nombre_equ_rank2.text = global_manager.nombre_equi3_cpu;
			pts_rank2.text = global_manager.puntos_cpu3.ToString();
		}
		
		if(ptscpu3>ptsplayer && ptscpu3>ptscpu1 && ptscpu3<=ptscpu2)
		{
			band_rank2.sprite = banderas[global_manager.cod_equipo_cpu3 - 1];
			nombre_equ_rank2.text = global_manager.nombre_equi3_cpu;
			pts_rank2.text = global_manager.puntos_cpu3.ToString();
		}
		
		// Third slot: each team has three blocks, one for each other team that could be the only
		// one at or below it. For the player, those are cpu3, cpu2 and cpu1 in turn. With the
		// example totals, only the player block with cpu2 below matches.
		if(ptsplayer<ptscpu1 && ptsplayer<ptscpu2 && ptsplayer>=ptscpu3)
		{
			band_rank3.sprite = banderas[global_manager.cod_equipo_player - 1];
			nombre_equ_rank3.text = global_manager.equipo_actual;
			pts_rank3.text = global_manager.puntos_player.ToString();
		}
		
		if(ptsplayer<ptscpu1 && ptsplayer<ptscpu3 && ptsplayer>=ptscpu2)
		{
			band_rank3.sprite = banderas[global_manager.cod_equipo_player - 1];
			nombre_equ_rank3.text = global_manager.equipo_actual;
			pts_rank3.text = global_manager.puntos_player.ToString();
		}
		
		if(ptsplayer<ptscpu2 && ptsplayer<ptscpu3 && ptsplayer>=ptscpu1)
		{
			band_rank3.sprite = banderas[global_manager.cod_equipo_player - 1];
			nombre_equ_rank3.text = global_manager.equipo_actual;
			pts_rank3.text = global_manager.puntos_player.ToString();
		}
		
		if(ptscpu1<=ptsplayer && ptscpu1<ptscpu2 && ptscpu1>=ptscpu3)
		{
			band_rank3.sprite = banderas[global_manager.cod_equipo_cpu - 1];
			nombre_equ_rank3.text = global_manager.nombre_equi1_cpu;
			pts_rank3.text = global_manager.puntos_cpu1.ToString();
		}
		
		if(ptscpu1<=ptsplayer && ptscpu1<ptscpu3 && ptscpu1>=ptscpu2)
		{
			band_rank3.sprite = banderas[global_manager.cod_equipo_cpu - 1];
			nombre_equ_rank3.text = global_manager.nombre_equi1_cpu;
			pts_rank3.text = global_manager.puntos_cpu1.ToString();
		}
		
		if(ptscpu1<ptscpu2 && ptscpu1<ptscpu3 && ptscpu1>ptsplayer)
		{
			band_rank3.sprite = banderas[global_manager.cod_equipo_cpu - 1];
			nombre_equ_rank3.text = global_manager.nombre_equi1_cpu;
			pts_rank3.text = global_manager.puntos_cpu1.ToString();
		}
		
		if(ptscpu2<=ptsplayer && ptscpu2<=ptscpu1 && ptscpu2>=ptscpu3)
		{
			band_rank3.sprite = banderas[global_manager.cod_equipo_cpu2 - 1];
			nombre_equ_rank3.text = global_manager.nombre_equi2_cpu;
			pts_rank3.text = global_manager.puntos_cpu2.ToString();
		}
		
		if(ptscpu2<=ptsplayer && ptscpu2<ptscpu3 && ptscpu2>ptscpu1)
		{
			band_rank3.sprite = banderas[global_manager.cod_equipo_cpu2 - 1];
			nombre_equ_rank3.text = global_manager.nombre_equi2_cpu;
			pts_rank3.text = global_manager.puntos_cpu2.ToString();
		}
		
		if(ptscpu2<=ptscpu1 && ptscpu2<ptscpu3 && ptscpu2>ptsplayer)
		{
			band_rank3.sprite = banderas[global_manager.cod_equipo_cpu2 - 1];
			nombre_equ_rank3.text = global_manager.nombre_equi2_cpu;
			pts_rank3.text = global_manager.puntos_cpu2.ToString();
		}
		
		if(ptscpu3<=ptsplayer && ptscpu3<=ptscpu1 && ptscpu3>ptscpu2)
		{
			band_rank3.sprite = banderas[global_manager.cod_equipo_cpu3 - 1];
			nombre_equ_rank3.text = global_manager.nombre_equi3_cpu;
			pts_rank3.text = global_manager.puntos_cpu3.ToString();
		}
		
		if(ptscpu3<=ptsplayer && ptscpu3<=ptscpu2 && ptscpu3>ptscpu1)
		{
			band_rank3.sprite = banderas[global_manager.cod_equipo_cpu3 - 1];
			nombre_equ_rank3.text = global_manager.nombre_equi3_cpu;
			pts_rank3.text = global_manager.puntos_cpu3.ToString();
		}
		
		if(ptscpu3<=ptscpu1 && ptscpu3<=ptscpu2 && ptscpu3>ptsplayer)
		{
			band_rank3.sprite = banderas[global_manager.cod_equipo_cpu3 - 1];
			nombre_equ_rank3.text = global_manager.nombre_equi3_cpu;
			pts_rank3.text = global_manager.puntos_cpu3.ToString();
		}

		//AHORA EL ULTIMO PUESTO
		if(ptsplayer<ptscpu1 && ptsplayer<ptscpu2 && ptsplayer<ptscpu3)
		{
			band_rank4.sprite = banderas[global_manager.cod_equipo_player - 1];
			nombre_equ_rank4.text = global_manager.equipo_actual;
			pts_rank4.text = global_manager.puntos_player.ToString();
		}
		
		if(ptscpu1<=ptsplayer && ptscpu1<ptscpu2 && ptscpu1<ptscpu3)
		{
			band_rank4.sprite = banderas[global_manager.cod_equipo_cpu - 1];
			nombre_equ_rank4.text = global_manager.nombre_equi1_cpu;
			pts_rank4.text = global_manager.puntos_cpu1.ToString();
		}
		
		if(ptscpu2<=ptsplayer && ptscpu2<=ptscpu1 && ptscpu2<ptscpu3)
		{
			band_rank4.sprite = banderas[global_manager.cod_equipo_cpu2 - 1];
			nombre_equ_rank4.text = global_manager.nombre_equi2_cpu;
			pts_rank4.text = global_manager.puntos_cpu2.ToString();
		}
		
		// cpu3 uses <= against all three teams, so it takes the last slot when it ties for the
		// fewest points. For example, with all four level, cpu3 lands here while the player is
		// first.
		if(ptscpu3<=ptsplayer && ptscpu3<=ptscpu1 && ptscpu3<=ptscpu2)
		{
			band_rank4.sprite = banderas[global_manager.cod_equipo_cpu3 - 1];
			nombre_equ_rank4.text = global_manager.nombre_equi3_cpu;
			pts_rank4.text = global_manager.puntos_cpu3.ToString();
		}
	}

	/// <summary>
	/// Called from the back button and from Escape. It resets goals to 0, both option counters to 5
	/// and the turn to 1, and clears the team and rival. It leaves copa_fecha_num, the CPU codes,
	/// the points and PlayerPrefs unchanged, so a saved cup still shows as loadable in
	/// CargarPartida.
	/// </summary>
	public void Salir()
	{
		global_manager.tipo_juego = 0;
		global_manager.equipo_actual=string.Empty;
		global_manager.cod_equipo_player = 0;
		global_manager.rival_actual=string.Empty;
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
