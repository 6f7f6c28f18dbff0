/*
 * Tests of cup mode driven through Consola commands: offering a saved cup and resuming it,
 * choosing a team and its group, the group table's order and points, qualifying or going out, the
 * knockout draw and its rounds, the champion screen, and resuming after a relaunch. They assert on
 * screens, on global's fields and on PlayerPrefs, which the stub writes to its file on each
 * change.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CopaTests : Partida
{
	/// <summary>
	/// The six drawn quarter-final rivals; cuartos_cpu7 is left out because it is not drawn but set
	/// from the group, as the test of the group final shows.
	/// </summary>
	static int[] cuartos_sorteados()
	{
		return new[] { global.cuartos_cpu1, global.cuartos_cpu2, global.cuartos_cpu3, global.cuartos_cpu4, global.cuartos_cpu5, global.cuartos_cpu6 };
	}

	[Fact]
	public void Menu_copa_ofrece_cargar_solo_con_copa_guardada_y_la_retoma()
	{
		ir("wait 11");
		// Without a saved cup the load button is hidden.
		Assert.DoesNotContain("boton_cargar_partida", ir("click IrCopa"));
		// The hidden button refuses the click with an error line, so "wait 0", which runs no
		// frame, prints the screen still on CargarPartida.
		Assert.StartsWith("== CargarPartida", ir("click CargarJuego", "wait 0"));
		Assert.StartsWith("== MainMenu", ir("back"));
		Assert.Equal(0, global.tipo_juego);
		a_la_copa(3);
		// Starting the first date saves the cup; after leaving through pause, IrCopa now offers
		// the load button.
		string menu = ir("click ComenzarFecha", "click PauseGame", "click IrAlInicio", "click IrCopa");
		Assert.Contains("boton_cargar_partida", menu);
		string tabla = ir("click CargarJuego");
		Assert.StartsWith("== CopaTablaPosiciones", tabla);
		Assert.Contains("nombre_grupo: GRUPO B\nnumero_fecha: FECHA 1", tabla);
		// StartNewGame deletes the saved cup.
		Assert.StartsWith("== EleccionCopa", ir("click Salir", "click IrCopa", "click StartNewGame"));
		Assert.False(PlayerPrefs.HasKey("EquipoPlayer"));
	}

	[Fact]
	public void Seleccion_copa_cuenta_el_primer_equipo_y_lo_manda_a_su_grupo()
	{
		ir("wait 11", "click IrCopa", "click StartNewGame");
		Assert.StartsWith("== MainMenu", ir("back"));
		ir("click IrCopa", "click StartNewGame");
		// The first CodigoPais picks VENEZUELA and the second is ignored; both buttons are then
		// shown.
		Assert.Contains("band_player: VENEZUELA\nequipo_player: VENEZUELA\nbtn_reelegir\nbtn_jugar", ir("click CodigoPais 16", "click CodigoPais 2"));
		string vacio = ir("click Reelegir");
		Assert.Contains("equipo_player: PLAYER", vacio);
		Assert.DoesNotContain("btn_jugar", vacio);
		// BOLIVIA, code 2, goes to group D.
		Assert.Contains("nombre_grupo: GRUPO D", ir("click CodigoPais 2", "click MandarCopa"));
		Assert.Equal(2, global.cod_equipo_player);
		Assert.Equal("BOLIVIA", global.equipo_actual);
	}

	[Fact]
	public void Tabla_muestra_el_grupo_y_la_fecha_y_comenzar_guarda_y_juega_al_rival()
	{
		string tabla = a_la_copa(10);
		Assert.Contains("nombre_grupo: GRUPO C\nnumero_fecha: FECHA 1", tabla);
		Assert.Contains("nombre_equ_rank1: MEXICO", tabla);
		Assert.Contains("nombre_equ_rank4: VENEZUELA", tabla);
		// Date 1 opposes MEXICO to JAMAICA and URUGUAY to VENEZUELA, and CodCPU1 9 is JAMAICA.
		Assert.Contains("bandera_cpu1_rival_actual: JAMAICA\nbandera_cpu2_sobrante_actual: URUGUAY\nbandera_cpu3_sobrante_actual: VENEZUELA", tabla);
		Assert.Contains("band_cpu: JAMAICA", ir("click ComenzarFecha"));
		Assert.Equal("MEXICO", PlayerPrefs.GetString("EquipoPlayer"));
		Assert.Equal(9, PlayerPrefs.GetInt("CodCPU1"));
		// Backing out of CargarPartida keeps the save.
		Assert.StartsWith("== MainMenu", ir("click PauseGame", "click IrAlInicio", "click IrCopa", "click CargarJuego", "back"));
		Assert.True(PlayerPrefs.HasKey("EquipoPlayer"));
	}

	[Fact]
	public void Tabla_ordena_por_puntos_y_desempata_player_cpu1_cpu2_cpu3()
	{
		a_la_copa(3);
		// BRAZIL's group is B: ECUADOR is cpu1, HAITI cpu2 and PERU cpu3. With 4 points each, cpu2
		// ranks ahead of cpu3.
		global.puntos_player = 3;
		global.puntos_cpu1 = 1;
		global.puntos_cpu2 = 4;
		global.puntos_cpu3 = 4;
		string tabla = ir("wait 0.1");
		Assert.Contains("nombre_equ_rank1: HAITI\npts_rank1: 4", tabla);
		Assert.Contains("nombre_equ_rank2: PERU\npts_rank2: 4", tabla);
		Assert.Contains("nombre_equ_rank3: BRAZIL\npts_rank3: 3", tabla);
		Assert.Contains("nombre_equ_rank4: ECUADOR\npts_rank4: 1", tabla);
	}

	[Fact]
	public void Resultado_de_grupo_muestra_ambos_partidos_y_suma_los_puntos()
	{
		a_la_copa(3);
		ir("click ComenzarFecha");
		string resultado = jugar(true);
		Assert.StartsWith("== GanadorPartidoCopa", resultado);
		Assert.Contains("anuncio: banner", resultado);
		ResultadoPartidoLiguilla liguilla = script<ResultadoPartidoLiguilla>();
		Assert.Contains("goles_player: 5\ngoles_rival: 0\ngoles_cpu_sobrante1: " + liguilla.goles_sobrante1 + "\ngoles_cpu_sobrante2: " + liguilla.goles_sobrante2, resultado);
		Assert.InRange(liguilla.goles_sobrante1, 0, 5);
		// A draw in the other match gives 1 + 1 = 2 points and a win 3 + 0 = 3.
		int otros = liguilla.goles_sobrante1 == liguilla.goles_sobrante2 ? 2 : 3;
		Assert.Contains("numero_fecha: FECHA 2", ir("click ContinuarCopa"));
		Assert.Equal(3, global.puntos_player);
		Assert.Equal(0, global.puntos_cpu1);
		Assert.Equal(otros, global.puntos_cpu2 + global.puntos_cpu3);
	}

	[Fact]
	public void Puntos_de_las_tres_fechas_van_a_cada_partido_y_los_dos_primeros_clasifican()
	{
		a_la_copa(3);
		bool[] gana = { true, false, true };
		int[,] otro_partido = { { 2, 1 }, { 0, 3 }, { 1, 1 } };
		string pantalla = "";
		for (int fecha = 0; fecha < 3; fecha++)
		{
			ir("click ComenzarFecha");
			jugar(gana[fecha]);
			script<ResultadoPartidoLiguilla>().goles_sobrante1 = otro_partido[fecha, 0];
			script<ResultadoPartidoLiguilla>().goles_sobrante2 = otro_partido[fecha, 1];
			pantalla = ir("click ContinuarCopa");
		}
		// The player gets 3 + 0 + 3 = 6, which ranks HAITI 7, BRAZIL 6, PERU 3 and ECUADOR 1.
		Assert.Equal(new[] { 6, 1, 7, 3 }, new[] { global.puntos_player, global.puntos_cpu1, global.puntos_cpu2, global.puntos_cpu3 });
		Assert.StartsWith("== FinalPrimeraParteCopa", pantalla);
		Assert.Contains("nombre_equ_rank1: HAITI\nnombre_equ_rank2: BRAZIL\nnombre_equ_rank3: PERU\nnombre_equ_rank4: ECUADOR", pantalla);
		ir("click SeguirCopa");
		// BRAZIL goes through second, so the other qualifier, HAITI (8), is cuartos_cpu7.
		Assert.Equal(8, global.cuartos_cpu7);
	}

	[Fact]
	public void Final_de_grupos_clasificado_pasa_al_cuadro_con_su_rival_guardado()
	{
		string final = fase_de_grupos(true);
		Assert.Contains("titulo_resultado: Felicitaciones, pasas a la siguiente ronda.", final);
		Assert.Contains("nombre_equ_rank1: BRAZIL", final);
		Assert.Contains("musica_gano", final);
		int[] cpus = { global.cod_equipo_cpu, global.cod_equipo_cpu2, global.cod_equipo_cpu3 };
		int[] puntos = { global.puntos_cpu1, global.puntos_cpu2, global.puntos_cpu3 };
		// Index of the CPU with the most points; the strict > keeps the first one on ties.
		int segundo = 0;
		for (int i = 1; i < 3; i++)
		{
			segundo = puntos[i] > puntos[segundo] ? i : segundo;
		}
		Assert.StartsWith("== EliminatoriasCopa", ir("click SeguirCopa"));
		Assert.Equal(cpus[segundo], global.cuartos_cpu7);
		Assert.Equal(cpus[segundo], PlayerPrefs.GetInt("CuartosCPU7"));
		// FechaJuego 4 marks the cup as in its knockout stage.
		Assert.Equal(4, PlayerPrefs.GetInt("FechaJuego"));
	}

	[Fact]
	public void Final_de_grupos_eliminado_deja_la_copa_sin_guardado()
	{
		string final = fase_de_grupos(false);
		Assert.Contains("titulo_resultado: Lo sentimos, no has podido clasificar.", final);
		Assert.Contains("musica_perdio", final);
		Assert.Contains("nombre_equ_rank4: BRAZIL", final);
		Assert.StartsWith("== MainMenu", ir("click SeguirCopa"));
		Assert.False(PlayerPrefs.HasKey("EquipoPlayer"));
		Assert.Equal(0, global.tipo_juego);
	}

	[Fact]
	public void Cuadro_tiene_seis_sorteados_de_fuera_del_grupo_y_juega_cuartos_contra_el_primero()
	{
		fase_de_grupos(true);
		string cuadro = ir("click SeguirCopa");
		int[] sorteados = cuartos_sorteados();
		// Six different codes, none of them from group B (3, 7, 8, 13).
		Assert.Equal(6, new HashSet<int>(sorteados).Count);
		Assert.DoesNotContain(sorteados, codigo => codigo == 3 || codigo == 7 || codigo == 8 || codigo == 13);
		Assert.Contains("player_name: BRAZIL", cuadro);
		Assert.Contains("cpu1_name: " + Escenas.paises[global.cuartos_cpu1 - 1], cuadro);
		Assert.Contains("cpu7_name: " + Escenas.paises[global.cuartos_cpu7 - 1], cuadro);
		Assert.Contains("boton_jugar", cuadro);
		// The quarter-final rival is cuartos_cpu1.
		Assert.Contains("band_cpu: " + Escenas.paises[global.cuartos_cpu1 - 1], ir("click JugarProxPartido"));
	}

	[Fact]
	public void Sorteo_de_cuartos_alcanza_los_doce_codigos_de_fuera_del_grupo()
	{
		UnityEngine.Random.InitState(3);
		a_la_copa(3);
		HashSet<int> vistos = new HashSet<int>();
		for (int vez = 0; vez < 30; vez++)
		{
			// Clearing the six codes and waiting one second makes the table draw them again.
			global.cuartos_cpu1 = global.cuartos_cpu2 = global.cuartos_cpu3 = global.cuartos_cpu4 = global.cuartos_cpu5 = global.cuartos_cpu6 = 0;
			ir("wait 1");
			int[] sorteados = cuartos_sorteados();
			Assert.Equal(6, new HashSet<int>(sorteados).Count);
			vistos.UnionWith(sorteados);
		}
		// Thirty draws with seed 3 reach all twelve codes outside group B.
		Assert.Equal(new SortedSet<int> { 1, 2, 4, 5, 6, 9, 10, 11, 12, 14, 15, 16 }, new SortedSet<int>(vistos));
	}

	[Fact]
	public void Ganar_una_eliminatoria_sortea_la_siguiente_ronda_y_la_guarda()
	{
		fase_de_grupos(true);
		ir("click SeguirCopa", "click JugarProxPartido");
		string victoria = jugar(true);
		Assert.StartsWith("== GanadorEliminatoriaCopa", victoria);
		Assert.Contains("panel_victoria", victoria);
		Assert.Contains("anuncio: banner", victoria);
		string semis = ir("click SeguirCopa");
		// Each semi-final slot is filled by one side of a quarter-final pair: cpu2/cpu3 and
		// cpu6/cpu7.
		Assert.Contains(global.semis_cpu1, new[] { global.cuartos_cpu2, global.cuartos_cpu3 });
		Assert.Contains(global.semis_cpu3, new[] { global.cuartos_cpu6, global.cuartos_cpu7 });
		Assert.Contains("clasificado1_name: BRAZIL\nclasificado2_name: " + Escenas.paises[global.semis_cpu1 - 1], semis);
		// FechaJuego 5 marks the semi-finals.
		Assert.Equal(5, PlayerPrefs.GetInt("FechaJuego"));
		Assert.Equal(global.semis_cpu2, PlayerPrefs.GetInt("SemisCPU2"));
		ir("click JugarProxPartido");
		jugar(true);
		string final = ir("click SeguirCopa");
		Assert.Contains(global.final_cpu1, new[] { global.semis_cpu2, global.semis_cpu3 });
		Assert.Contains("finalista1_name: BRAZIL\nfinalista2_name: " + Escenas.paises[global.final_cpu1 - 1], final);
	}

	[Fact]
	public void Perder_una_eliminatoria_muestra_la_derrota_y_salir_deja_la_copa()
	{
		fase_de_grupos(true);
		ir("click SeguirCopa", "click JugarProxPartido");
		string derrota = jugar(false);
		Assert.Contains("panel_derrota", derrota);
		Assert.DoesNotContain("panel_victoria", derrota);
		// Leaving after a defeat deletes the saved cup and the player's team.
		Assert.StartsWith("== MainMenu", ir("click SalirCopa"));
		Assert.False(PlayerPrefs.HasKey("EquipoPlayer"));
		Assert.Equal(0, global.cod_equipo_player);
	}

	[Fact]
	public void Campeon_muestra_su_bandera_los_creditos_y_el_boton_de_salida()
	{
		fase_de_grupos(true);
		ir("click SeguirCopa");
		// Quarter-finals and semi-finals are won, then the final.
		for (int ronda = 0; ronda < 2; ronda++)
		{
			ir("click JugarProxPartido");
			jugar(true);
			ir("click SeguirCopa");
		}
		ir("click JugarProxPartido");
		Assert.Contains("panel_campeon", jugar(true));
		string cuadro = ir("click SeguirCopa");
		Assert.Contains("campeon_name: BRAZIL", cuadro);
		Assert.Contains("boton_salir", cuadro);
		Assert.DoesNotContain("boton_jugar", cuadro);
		string campeon = ir("click JugarProxPartido");
		Assert.Contains("bandera_camp: BRAZIL", campeon);
		// The credits start disabled, and the exit button shows up between 4.8 s and 5 s.
		Assert.Contains("animacion_creditos: off", campeon);
		Assert.Contains("\nanimacion_creditos\n", ir("wait 3"));
		Assert.DoesNotContain("boton_salir", ir("wait 1.8"));
		Assert.Contains("boton_salir", ir("wait 0.2"));
		Assert.StartsWith("== MainMenu", ir("click TerminarCopa"));
		Assert.False(PlayerPrefs.HasKey("EquipoPlayer"));
	}

	[Fact]
	public void Copa_guardada_se_retoma_tras_reiniciar_el_juego()
	{
		fase_de_grupos(true);
		string cuadro = ir("click SeguirCopa");
		// Relaunch: Motor destroys every object and reads PlayerPrefs again from the file.
		Consola.iniciar();
		Assert.Contains("boton_cargar_partida", ir("wait 11", "click IrCopa"));
		// The saved FechaJuego 4 is loaded back.
		Assert.Equal(4, global.copa_fecha_num);
		string retomado = ir("click CargarJuego");
		Assert.StartsWith("== EliminatoriasCopa", retomado);
		// The bracket, from player_name on, reads the same as before the relaunch.
		Assert.Equal(cuadro.Substring(cuadro.IndexOf("player_name")), retomado.Substring(retomado.IndexOf("player_name")));
	}
}
