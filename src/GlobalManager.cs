/*
 * Holds match and cup state that lasts across scene loads, restores a saved cup from PlayerPrefs
 * on start, and shows or hides the ad banner by scene every frame. In cup mode (tipo_juego 1 with
 * a team chosen), every frame fills the player's three group rivals from fixed four-team groups
 * and rerolls clashing quarter-final slots. SortearSemiFinal and SortearFinal pick knockout
 * opponents through random draws between pairs of slots. SalirCopa wipes the saved data and resets
 * the cup fields.
 */
using UnityEngine;

public class GlobalManager : MonoBehaviour {

	public GoogleAdMobDemoScript ads;
	public int tipo_juego; //0 AMISTOSO 1 COPA
	/// <summary>
	/// Cup round number, set to 1 when there is no save. GameManager loads GanadorPartidoCopa for
	/// rounds 1 to 3 and GanadorEliminatoriaCopa from round 4 on.
	/// </summary>
	public int copa_fecha_num;
	public string equipo_actual;
	public string rival_actual;
	/// <summary>
	/// Team codes run from 1 to 16, with 0 meaning unset. Screens index their 16-entry arrays with
	/// code - 1.
	/// </summary>
	public int cod_rival_actual;
	public int cod_equipo_player;
	public int cod_equipo_cpu;
	public int cod_equipo_cpu2;
	public int cod_equipo_cpu3;
	public int puntos_player;
	public int puntos_cpu1;
	public int puntos_cpu2;
	public int puntos_cpu3;
	public string nombre_equi1_cpu;
	public string nombre_equi2_cpu;
	public string nombre_equi3_cpu;
	public int goles_player;
	public int goles_cpu;
	/// <summary>
	/// 1 when the player kicks next, 0 when the CPU does. GameManager flips it after each shot.
	/// </summary>
	public int turno_por_jugar = 1;
	/// <summary>
	/// Shots left for each side in the shootout. Each side starts with 5; a tie after both reach 0
	/// resets them to 2 for the CPU and 1 for the player, minus the kick just taken.
	/// </summary>
	public int num_opciones_player = 5;
	public int num_opciones_cpu = 5;

	/// <summary>
	/// Quarter-final slots holding CPU team codes, where 0 means not drawn yet.
	/// </summary>
	public int cuartos_cpu1;
	public int cuartos_cpu2;
	public int cuartos_cpu3;
	public int cuartos_cpu4;
	public int cuartos_cpu5;
	public int cuartos_cpu6;
	public int cuartos_cpu7;
	public int semis_cpu1;
	public int semis_cpu2;
	public int semis_cpu3;
	public int final_cpu1;

	public AudioSource sonido_btn;


	void Start () 
		{
		// The EquipoPlayer key marks a saved cup. Without it, only the round is set to 1 and every
		// other field keeps its default.
		if (PlayerPrefs.HasKey("EquipoPlayer"))
			{
			equipo_actual = PlayerPrefs.GetString("EquipoPlayer");
			rival_actual = PlayerPrefs.GetString("EquipoRival");
			cod_equipo_player = PlayerPrefs.GetInt("CodPlayer");
			copa_fecha_num = PlayerPrefs.GetInt("FechaJuego");
			cod_equipo_cpu = PlayerPrefs.GetInt("CodCPU1");
			cod_equipo_cpu2 = PlayerPrefs.GetInt("CodCPU2");
			cod_equipo_cpu3 = PlayerPrefs.GetInt("CodCPU3");
			nombre_equi1_cpu = PlayerPrefs.GetString("NombreCPU1");
			nombre_equi2_cpu = PlayerPrefs.GetString("NombreCPU2");
			nombre_equi3_cpu = PlayerPrefs.GetString("NombreCPU3");
			puntos_player = PlayerPrefs.GetInt("PuntosPlayer");
			puntos_cpu1 = PlayerPrefs.GetInt("PuntosCPU1");
			puntos_cpu2 = PlayerPrefs.GetInt("PuntosCPU2");
			puntos_cpu3 = PlayerPrefs.GetInt("PuntosCPU3");
			cuartos_cpu1 = PlayerPrefs.GetInt("CuartosCPU1");
			cuartos_cpu2 = PlayerPrefs.GetInt("CuartosCPU2");
			cuartos_cpu3 = PlayerPrefs.GetInt("CuartosCPU3");
			cuartos_cpu4 = PlayerPrefs.GetInt("CuartosCPU4");
			cuartos_cpu5 = PlayerPrefs.GetInt("CuartosCPU5");
			cuartos_cpu6 = PlayerPrefs.GetInt("CuartosCPU6");
			cuartos_cpu7 = PlayerPrefs.GetInt("CuartosCPU7");
			semis_cpu1 = PlayerPrefs.GetInt("SemisCPU1");
			semis_cpu2 = PlayerPrefs.GetInt("SemisCPU2");
			semis_cpu3 = PlayerPrefs.GetInt("SemisCPU3");
			final_cpu1 = PlayerPrefs.GetInt("FinalCPU1");
			}
		else
			{
			copa_fecha_num = 1;
			}
		}

	void Update ()
		{
		// The ad banner shows only on the between-shots scene and the result scenes.
		if (Application.loadedLevelName == "NivelCambio" || Application.loadedLevelName == "GanadorAmistoso" || Application.loadedLevelName == "GanadorPartidoCopa" || Application.loadedLevelName == "GanadorEliminatoriaCopa")
			{
			ads.ShowBanner();
			}
		else
			{
			ads.HideBanner();
			}
		// Called every frame so this object and its state survive each scene change. GameManager
		// and the result screens find it by the GlobalManager tag.
		DontDestroyOnLoad(gameObject);
		// Only the group method matching the player's code changes anything. The quarter-final
		// draw then avoids the rivals it sets.
		if (tipo_juego == 1 && cod_equipo_player != 0)
			{
			GrupoA();
			GrupoB();
			GrupoC();
			GrupoD();
			SortearCuartosFinal();
			}
		}

	/// <summary>
	/// Group A is codes 5, 6, 12 and 15. The player's code is skipped and the other three fill the
	/// rival slots in ascending order.
	/// </summary>
	void GrupoA()
		{
		if (cod_equipo_player == 5) // Colombia
			{
			cod_equipo_cpu = 6;
			nombre_equi1_cpu = "COSTA RICA";
			cod_equipo_cpu2 = 12;
			nombre_equi2_cpu = "PARAGUAY";
			cod_equipo_cpu3 = 15;
			nombre_equi3_cpu = "USA";
			}
		if (cod_equipo_player == 6) // Costa Rica
			{
			cod_equipo_cpu = 5;
			nombre_equi1_cpu = "COLOMBIA";
			cod_equipo_cpu2 = 12;
			nombre_equi2_cpu = "PARAGUAY";
			cod_equipo_cpu3 = 15;
			nombre_equi3_cpu = "USA";
			}
		if (cod_equipo_player == 12) // Paraguay
			{
			cod_equipo_cpu = 5;
			nombre_equi1_cpu = "COLOMBIA";
			cod_equipo_cpu2 = 6;
			nombre_equi2_cpu = "COSTA RICA";
			cod_equipo_cpu3 = 15;
			nombre_equi3_cpu = "USA";
			}
		if (cod_equipo_player == 15) // USA
			{
			cod_equipo_cpu = 5;
			nombre_equi1_cpu = "COLOMBIA";
			cod_equipo_cpu2 = 6;
			nombre_equi2_cpu = "COSTA RICA";
			cod_equipo_cpu3 = 12;
			nombre_equi3_cpu = "PARAGUAY";
			}
		}

	/// <summary>
	/// Group B is codes 3, 7, 8 and 13, filled the same way.
	/// </summary>
	void GrupoB()
		{
		if (cod_equipo_player == 3) // Brazil
			{
			cod_equipo_cpu = 7;
			nombre_equi1_cpu = "ECUADOR";
			cod_equipo_cpu2 = 8;
			nombre_equi2_cpu = "HAITI";
			cod_equipo_cpu3 = 13;
			nombre_equi3_cpu = "PERU";
			}
		if (cod_equipo_player == 7) // Ecuador
			{
			cod_equipo_cpu = 3;
			nombre_equi1_cpu = "BRAZIL";
			cod_equipo_cpu2 = 8;
			nombre_equi2_cpu = "HAITI";
			cod_equipo_cpu3 = 13;
			nombre_equi3_cpu = "PERU";
			}
		if (cod_equipo_player == 8) // Haiti
			{
			cod_equipo_cpu = 3;
			nombre_equi1_cpu = "BRAZIL";
			cod_equipo_cpu2 = 7;
			nombre_equi2_cpu = "ECUADOR";
			cod_equipo_cpu3 = 13;
			nombre_equi3_cpu = "PERU";
			}
		if (cod_equipo_player == 13) // Peru
			{
			cod_equipo_cpu = 3;
			nombre_equi1_cpu = "BRAZIL";
			cod_equipo_cpu2 = 7;
			nombre_equi2_cpu = "ECUADOR";
			cod_equipo_cpu3 = 8;
			nombre_equi3_cpu = "HAITI";
			}
		}

	/// <summary>
	/// Group C is codes 9, 10, 14 and 16.
	/// </summary>
	void GrupoC()
		{
		if (cod_equipo_player == 9) // Jamaica
			{
			cod_equipo_cpu = 10;
			nombre_equi1_cpu = "MEXICO";
			cod_equipo_cpu2 = 14;
			nombre_equi2_cpu = "URUGUAY";
			cod_equipo_cpu3 = 16;
			nombre_equi3_cpu = "VENEZUELA";
			}
		if (cod_equipo_player == 10) // Mexico
			{
			cod_equipo_cpu = 9;
			nombre_equi1_cpu = "JAMAICA";
			cod_equipo_cpu2 = 14;
			nombre_equi2_cpu = "URUGUAY";
			cod_equipo_cpu3 = 16;
			nombre_equi3_cpu = "VENEZUELA";
			}
		if (cod_equipo_player == 14) // Uruguay
			{
			cod_equipo_cpu = 9;
			nombre_equi1_cpu = "JAMAICA";
			cod_equipo_cpu2 = 10;
			nombre_equi2_cpu = "MEXICO";
			cod_equipo_cpu3 = 16;
			nombre_equi3_cpu = "VENEZUELA";
			}
		if (cod_equipo_player == 16) // Venezuela
			{
			cod_equipo_cpu = 9;
			nombre_equi1_cpu = "JAMAICA";
			cod_equipo_cpu2 = 10;
			nombre_equi2_cpu = "MEXICO";
			cod_equipo_cpu3 = 14;
			nombre_equi3_cpu = "URUGUAY";
			}		
		}

	/// <summary>
	/// Group D is codes 1, 2, 4 and 11.
	/// </summary>
	void GrupoD()
		{
		if (cod_equipo_player == 1) // Argentina
			{
			cod_equipo_cpu = 2;
			nombre_equi1_cpu = "BOLIVIA";
			cod_equipo_cpu2 = 4;
			nombre_equi2_cpu = "CHILE";
			cod_equipo_cpu3 = 11;
			nombre_equi3_cpu = "PANAMA";
			}
		if (cod_equipo_player == 2) // Bolivia
			{
			cod_equipo_cpu = 1;
			nombre_equi1_cpu = "ARGENTINA";
			cod_equipo_cpu2 = 4;
			nombre_equi2_cpu = "CHILE";
			cod_equipo_cpu3 = 11;
			nombre_equi3_cpu = "PANAMA";
			}
		if (cod_equipo_player == 4) // Chile
			{
			cod_equipo_cpu = 1;
			nombre_equi1_cpu = "ARGENTINA";
			cod_equipo_cpu2 = 2;
			nombre_equi2_cpu = "BOLIVIA";
			cod_equipo_cpu3 = 11;
			nombre_equi3_cpu = "PANAMA";
			}
		if (cod_equipo_player == 11) // Panama
			{
			cod_equipo_cpu = 1;
			nombre_equi1_cpu = "ARGENTINA";
			cod_equipo_cpu2 = 2;
			nombre_equi2_cpu = "BOLIVIA";
			cod_equipo_cpu3 = 4;
			nombre_equi3_cpu = "CHILE";
			}			
		}
	
	/// <summary>
	/// Each frame rerolls any quarter-final slot that is 0 or clashes with another slot, the player
	/// or the group rivals, so clashes clear over later frames. Random.Range(1,17) on ints excludes
	/// 17, so every code 1 to 16 can be drawn.
	/// </summary>
	public void SortearCuartosFinal()
		{
		if (cuartos_cpu1 == 0 || cuartos_cpu1 == cuartos_cpu2 || cuartos_cpu1 == cuartos_cpu3 || cuartos_cpu1 == cuartos_cpu4 || 
			cuartos_cpu1 == cuartos_cpu5 || cuartos_cpu1 == cuartos_cpu6 || cuartos_cpu1 == cod_equipo_player || cuartos_cpu1 == cuartos_cpu7 || 
			cuartos_cpu1 == cod_equipo_cpu || cuartos_cpu1 == cod_equipo_cpu2 || cuartos_cpu1 == cod_equipo_cpu3)
			{
			// Example: with the player on 5 and rivals 6, 12 and 15, a draw of 12 clashes with
			// cod_equipo_cpu2 and is redrawn next frame.
			cuartos_cpu1 = Random.Range(1,17);
			}
		if (cuartos_cpu2 == 0 || cuartos_cpu2 == cuartos_cpu1 || cuartos_cpu2 == cuartos_cpu3 || cuartos_cpu2 == cuartos_cpu4 || 
			cuartos_cpu2 == cuartos_cpu5 || cuartos_cpu2 == cuartos_cpu6 || cuartos_cpu2 == cod_equipo_player || cuartos_cpu2 == cuartos_cpu7 || 
			cuartos_cpu2 == cod_equipo_cpu || cuartos_cpu2 == cod_equipo_cpu2 || cuartos_cpu2 == cod_equipo_cpu3)
			{
			cuartos_cpu2 = Random.Range(1,17);
			}
		if (cuartos_cpu3 == 0 || cuartos_cpu3 == cuartos_cpu1 || cuartos_cpu3 == cuartos_cpu2 || cuartos_cpu3 == cuartos_cpu4 || 
			cuartos_cpu3 == cuartos_cpu5 || cuartos_cpu3 == cuartos_cpu6 || cuartos_cpu3 == cod_equipo_player || cuartos_cpu3 == cuartos_cpu7 || 
			cuartos_cpu3 == cod_equipo_cpu || cuartos_cpu3 == cod_equipo_cpu2 || cuartos_cpu3 == cod_equipo_cpu3)
			{
			cuartos_cpu3 = Random.Range(1,17);
			}
		if (cuartos_cpu4 == 0 || cuartos_cpu4 == cuartos_cpu1 || cuartos_cpu4 == cuartos_cpu3 || cuartos_cpu4 == cuartos_cpu2 || 
			cuartos_cpu4 == cuartos_cpu5 || cuartos_cpu4 == cuartos_cpu6 || cuartos_cpu4 == cod_equipo_player || cuartos_cpu4 == cuartos_cpu7 || 
			cuartos_cpu4 == cod_equipo_cpu || cuartos_cpu4 == cod_equipo_cpu2 || cuartos_cpu4 == cod_equipo_cpu3)
			{
			cuartos_cpu4 = Random.Range(1,17);
			}
		if (cuartos_cpu5 == 0 || cuartos_cpu5 == cuartos_cpu1 || cuartos_cpu5 == cuartos_cpu3 || cuartos_cpu5 == cuartos_cpu4 || 
			cuartos_cpu5 == cuartos_cpu2 || cuartos_cpu5 == cuartos_cpu6 || cuartos_cpu5 == cod_equipo_player || cuartos_cpu5 == cuartos_cpu7 || 
			cuartos_cpu5 == cod_equipo_cpu || cuartos_cpu5 == cod_equipo_cpu2 || cuartos_cpu5 == cod_equipo_cpu3)
			{
			cuartos_cpu5 = Random.Range(1,17);
			}
		if (cuartos_cpu6 == 0 || cuartos_cpu6 == cuartos_cpu1 || cuartos_cpu6 == cuartos_cpu3 || cuartos_cpu6 == cuartos_cpu4 || 
			cuartos_cpu6 == cuartos_cpu5 || cuartos_cpu6 == cuartos_cpu2 || cuartos_cpu6 == cod_equipo_player || cuartos_cpu6 == cuartos_cpu7 || 
			cuartos_cpu6 == cod_equipo_cpu || cuartos_cpu6 == cod_equipo_cpu2 || cuartos_cpu6 == cod_equipo_cpu3)
			{
			cuartos_cpu6 = Random.Range(1,17);
			}
		}

	/// <summary>
	/// Pairs slots 2-3, 4-5 and 6-7 and takes the slot whose draw is higher; Random.Range(0,5)
	/// returns 0 to 4. Example: tiro_1 3 and tiro_2 1 sends cuartos_cpu2 to semis_cpu1. Equal draws
	/// are redrawn once, and if they tie again the else branch takes the second slot.
	/// </summary>
	public void SortearSemiFinal()
		{
		int tiro_1 = Random.Range(0,5);
		int tiro_2 = Random.Range(0,5);
		int tiro_3 = Random.Range(0,5);
		int tiro_4 = Random.Range(0,5);
		int tiro_5 = Random.Range(0,5);
		int tiro_6 = Random.Range(0,5);
		if (tiro_1 == tiro_2)
			{
			tiro_1 = Random.Range(0,5);
			tiro_2 = Random.Range(0,5);
			}
		if (tiro_3 == tiro_4)
			{
			tiro_3 = Random.Range(0,5);
			tiro_4 = Random.Range(0,5);
			}
		if (tiro_5 == tiro_6)
			{
			tiro_5 = Random.Range(0,5);
			tiro_6 = Random.Range(0,5);
			}
		if (tiro_1 > tiro_2)
			{
			semis_cpu1 = cuartos_cpu2;
			}
		else
			{
			semis_cpu1 = cuartos_cpu3;
			}
		if (tiro_3 > tiro_4)
			{
			semis_cpu2 = cuartos_cpu4;
			}
		else
			{
			semis_cpu2 = cuartos_cpu5;
			}
		if (tiro_5 > tiro_6)
			{
			semis_cpu3 = cuartos_cpu6;
			}
		else
			{
			semis_cpu3 = cuartos_cpu7;
			}
		}

	/// <summary>
	/// Runs the same draw between semis_cpu2 and semis_cpu3 for the final; semis_cpu1 is not
	/// considered.
	/// </summary>
	public void SortearFinal()
		{
		int tiro_1 = Random.Range(0,5);
		int tiro_2 = Random.Range(0,5);
		if (tiro_1 == tiro_2)
			{
			tiro_1 = Random.Range(0,5);
			tiro_2 = Random.Range(0,5);
			}
		if (tiro_1 > tiro_2)
			{
			final_cpu1 = semis_cpu2;
			}
		else
			{
			final_cpu1 = semis_cpu3;
			}
		}

	/// <summary>
	/// Clearing PlayerPrefs means the next Start finds no EquipoPlayer key and begins a fresh cup
	/// at round 1. The cup fields below are reset to the same starting values.
	/// </summary>
	public void SalirCopa()
		{
		PlayerPrefs.DeleteKey("EquipoPlayer");
		PlayerPrefs.DeleteAll();
		tipo_juego = 0;
		equipo_actual = string.Empty;
		rival_actual = string.Empty;
		cod_equipo_player = 0;
		cod_rival_actual = 0;
		copa_fecha_num = 1;
		cod_equipo_cpu = 0;
		cod_equipo_cpu2 = 0;
		cod_equipo_cpu3 = 0;
		goles_player = 0;
		goles_cpu = 0;
		num_opciones_player = 5;
		num_opciones_cpu = 5;
		nombre_equi1_cpu = string.Empty;
		nombre_equi2_cpu = string.Empty;
		nombre_equi3_cpu = string.Empty;
		puntos_player = 0;
		puntos_cpu1 = 0;
		puntos_cpu2 = 0;
		puntos_cpu3 = 0;
		cuartos_cpu1 = 0;
		cuartos_cpu2 = 0;
		cuartos_cpu3 = 0;
		cuartos_cpu4 = 0;
		cuartos_cpu5 = 0;
		cuartos_cpu6 = 0;
		cuartos_cpu7 = 0;
		semis_cpu1 = 0;
		semis_cpu2 = 0;
		semis_cpu3 = 0;
		final_cpu1 = 0;
		}


	}//Termina clase
