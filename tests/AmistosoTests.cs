/*
 * Tests of the friendly match driven through Consola commands: the logo timing, the menu, choosing
 * the teams, the penalty shoot-out with its turns and sudden death, pausing, the winner screen and
 * the ad banner. Each test asserts on the returned screen text, on global's fields, on Motor and
 * Time state, and on what the commands print.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AmistosoTests : Partida
{
	[Fact]
	public void Logo_aparece_con_su_musica_y_un_toque_tras_5_segundos_abre_el_menu()
	{
		// No music object exists yet after 0.9 s, but one exists after about 1.9 s in all.
		Assert.DoesNotContain("musica", ir("wait 0.9"));
		string logo = ir("wait 1");
		Assert.Contains("\nmusica\n", logo);
		// "0." followed by two digits other than "00" means the logo's alpha is between 0.01 and
		// 0.99, so it is fading in.
		Assert.Matches(@"logo: alfa 0\.(?!00)\d\d", logo);
		// A touch at about 5.1 s (1.9 + 3.2) is accepted and opens the menu.
		Assert.StartsWith("== MainMenu", ir("wait 3.2", "touch"));
	}

	[Fact]
	public void Logo_ignora_un_toque_antes_de_5_segundos_y_abre_el_menu_a_los_10()
	{
		// A touch at 4.8 s is ignored, and at 9.8 s the logo is still up; 0.2 s more reaches 10 s
		// and opens the menu on its own.
		Assert.StartsWith("== Logo", ir("wait 4.8", "touch", "wait 5"));
		Assert.StartsWith("== MainMenu", ir("wait 0.2"));
	}

	[Fact]
	public void Menu_abre_la_copa_en_modo_copa_con_el_sonido()
	{
		ir("wait 11");
		// Entering cup mode sets tipo_juego to 1 and plays the button sound once.
		Assert.StartsWith("== CargarPartida", ir("click IrCopa"));
		Assert.Equal(1, global.tipo_juego);
		Assert.Equal(1, global.sonido_btn.veces_tocado);
		Assert.StartsWith("== EleccionAmistosos", ir("click Volver", "click IrAmistoso"));
		Assert.Equal(0, global.tipo_juego);
	}

	[Fact]
	public void Menu_imprime_los_enlaces_y_sale_del_juego()
	{
		ir("wait 11");
		// Output is captured only while the two link buttons run, because OpenURL writes to the
		// console.
		TextWriter salida = Console.Out;
		StringWriter impreso = new StringWriter();
		Console.SetOut(impreso);
		ir("click MasJuegos", "click HazteFan");
		Console.SetOut(salida);
		Assert.Contains("OpenURL https://store.example/apps/dev?id=DEVELOPER_ID", impreso.ToString());
		Assert.Contains("OpenURL https://social.example/studio/", impreso.ToString());
		Assert.False(Motor.terminado);
		ir("click ExitGame");
		Assert.True(Motor.terminado);
		// One button sound for each of the three clicks.
		Assert.Equal(3, global.sonido_btn.veces_tocado);
	}

	[Fact]
	public void Eleccion_reelegir_retrocede_un_paso_y_volver_limpia_ambos()
	{
		// Codes are a 1-based index into Escenas.paises: 3 is BRAZIL and 10 is MEXICO.
		ir("wait 11", "click IrAmistoso", "click InsercionPais 3", "click InsercionPais 10");
		// The first Reelegir undoes only the rival: the CPU name goes back to "CPU", the player
		// keeps BRAZIL, and the ready button is hidden.
		string sin_rival = ir("click Reelegir");
		Assert.Contains("nombre_pais_cpu: CPU", sin_rival);
		Assert.Contains("nombre_pais_player: BRAZIL", sin_rival);
		Assert.DoesNotContain("boton_listo", sin_rival);
		Assert.Equal(0, global.cod_rival_actual);
		Assert.Contains("nombre_pais_player: PLAYER", ir("click Reelegir"));
		Assert.Equal(0, global.cod_equipo_player);
		ir("click InsercionPais 1", "click InsercionPais 2");
		// back returns to the menu and clears both codes, even after a full new choice.
		Assert.StartsWith("== MainMenu", ir("back"));
		Assert.Equal(0, global.cod_equipo_player);
		Assert.Equal(0, global.cod_rival_actual);
	}

	[Fact]
	public void Tanda_completa_alterna_los_pateadores_y_termina_en_el_ganador()
	{
		// A fixed seed makes the CPU's choices repeat from run to run.
		UnityEngine.Random.InitState(7);
		string pantalla = a_la_cancha(3, 10);
		GameObject musica = GameObject.FindGameObjectWithTag("Musica");
		// Kicks alternate, with BRAZIL first, until the screen leaves Cancha.
		for (int tiro = 0; pantalla.StartsWith("== Cancha"); tiro++)
		{
			Assert.Contains(tiro % 2 == 0 ? "pateador BRAZIL(Clone)" : "pateador MEXICO(Clone)", pantalla);
			// The music object survives each reload as the same single instance.
			Assert.Single(GameObject.FindGameObjectsWithTag("Musica"));
			Assert.Same(musica, GameObject.FindGameObjectWithTag("Musica"));
			int goles = global.goles_player + global.goles_cpu;
			GameManager cancha = script<GameManager>();
			ir("tap 2", "wait 4");
			// A kick scores exactly when the CPU's point differs from the tapped point 2, so
			// matching points always means a save.
			Assert.Equal(cancha.accion_cpu != 2, global.goles_player + global.goles_cpu == goles + 1);
			pantalla = ir("wait 1.2");
		}
		Assert.StartsWith("== GanadorAmistoso", pantalla);
		Assert.NotEqual(global.goles_player, global.goles_cpu);
		Assert.Contains("nombre_win: " + (global.goles_player > global.goles_cpu ? "BRAZIL" : "MEXICO"), pantalla);
		// The winner scene destroys the music, so the old reference now reads as false.
		Assert.False(musica);
	}

	[Fact]
	public void Tiro_sin_toque_va_al_centro_abajo_y_el_arquero_cpu_lo_ataja()
	{
		a_la_cancha(3, 10);
		// With no tap in 5.5 s, the kick goes to code 2 low; the keeper picks the same, so it is
		// saved.
		string tiro = ir("wait 5.5");
		Assert.Contains("anim_portero: CodGol=2 Abajo=True", tiro);
		Assert.Contains("anim_balon: CodGol=2 Abajo=True", tiro);
		ir("wait 4");
		Assert.Equal(0, global.goles_player);
		Assert.Equal(0, global.turno_por_jugar);
	}

	[Fact]
	public void Gol_cuenta_a_los_4_segundos_y_el_turno_vuelve_por_nivel_cambio()
	{
		a_la_cancha(3, 10);
		// The CPU's move is forced to 2, so tapping point 4 cannot be saved.
		script<CPUScript>().accion_enviada = true;
		script<GameManager>().accion_cpu = 2;
		ir("tap 4");
		string festejo = ir("wait 3.8");
		Assert.Contains("grito_gol", festejo);
		Assert.Contains("gol", festejo);
		// Point 4 becomes CodGol=1 AbajoDer. The score still reads 0 at 3.8 s and is counted at 4
		// s, when NivelCambio loads.
		Assert.Contains("anim_balon: CodGol=1 AbajoDer=True", festejo);
		Assert.Contains("score_player: 0", festejo);
		Assert.StartsWith("== NivelCambio", ir("wait 0.2"));
		Assert.Equal(1, global.goles_player);
		// NivelCambio is still up after 0.9 s more and gives way within another 0.2 s, with MEXICO
		// to kick.
		Assert.StartsWith("== NivelCambio", ir("wait 0.9"));
		Assert.Contains("pateador MEXICO(Clone)", ir("wait 0.2"));
	}

	[Fact]
	public void Primer_partido_tras_el_arranque_lo_abre_el_jugador_y_la_muerte_subita_termina()
	{
		Assert.Contains("pateador BRAZIL(Clone)", a_la_cancha(3, 10));
		for (int tiro = 0; tiro < 10; tiro++)
		{
			patear(true);
		}
		// Ten scored kicks leave it 5 to 5, so sudden death follows.
		Assert.Equal(5, global.goles_player);
		Assert.Equal(5, global.goles_cpu);
		patear(true);
		string empate = patear(true);
		Assert.StartsWith("== Cancha", empate);
		Assert.Contains("pateador BRAZIL(Clone)", empate);
		// At 6 to 6 BRAZIL kicks again, and a CPU miss after that ends it 7 to 6.
		patear(true);
		Assert.StartsWith("== GanadorAmistoso", patear(false));
		Assert.Equal(7, global.goles_player);
		Assert.Equal(6, global.goles_cpu);
	}

	[Fact]
	public void Pausa_congela_la_cuenta_y_el_tiro_y_al_inicio_limpia_el_partido()
	{
		a_la_cancha(3, 10);
		// Pausing shows the pause panel and hides the actors and the kicker.
		string pausa = ir("back");
		Assert.Contains("panel_pausa", pausa);
		Assert.DoesNotContain("anim_portero", pausa);
		Assert.DoesNotContain("pateador", pausa);
		string cuenta = script<GameManager>().text_cont.text;
		// timeScale 0 makes every deltaTime 0, so the countdown text cannot move.
		ir("wait 3");
		Assert.Equal(cuenta, script<GameManager>().text_cont.text);
		string sigue = ir("click RegresarJuego");
		Assert.Contains("anim_portero", sigue);
		Assert.DoesNotContain("panel_pausa", sigue);
		// A tap followed by a pause freezes timer_to_anim for the next 5 s.
		ir("tap 3", "click PauseGame");
		float tiro = script<GameManager>().timer_to_anim;
		Assert.StartsWith("== Cancha", ir("wait 5"));
		Assert.Equal(tiro, script<GameManager>().timer_to_anim);
		Assert.StartsWith("== MainMenu", ir("click IrAlInicio"));
		// IrAlInicio restores timeScale to 1 and clears the team and both scores.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, global.cod_equipo_player);
		Assert.Equal(0, global.goles_player + global.goles_cpu);
	}

	[Fact]
	public void Ganador_muestra_bandera_y_musica_y_vuelve_al_menu_sin_partido()
	{
		a_la_cancha(3, 10);
		for (int tiro = 0; tiro < 9; tiro++)
		{
			// Only the odd kicks, MEXICO's, are scored, so MEXICO wins.
			patear(tiro % 2 == 1);
		}
		string ganador = patear(true);
		Assert.StartsWith("== GanadorAmistoso", ganador);
		// Flag, name and then the losing music, because the player lost.
		Assert.Contains("bandera_win: MEXICO\nnombre_win: MEXICO\nmusica_perdio", ganador);
		Assert.DoesNotContain("musica_gano", ganador);
		Assert.StartsWith("== MainMenu", ir("click VolverMainMenu"));
		Assert.Equal(0, global.cod_rival_actual);
		// Returning to the menu resets the rival, num_opciones_player to 5 and turno_por_jugar to
		// 1.
		Assert.Equal(5, global.num_opciones_player);
		Assert.Equal(1, global.turno_por_jugar);
	}

	[Fact]
	public void Banner_sube_en_nivel_cambio_y_en_el_resultado_y_baja_en_lo_demas()
	{
		Assert.DoesNotContain("banner", ir("wait 11"));
		a_la_cancha(3, 10);
		Assert.DoesNotContain("banner", ir("wait 0.1"));
		// The banner is up during NivelCambio after a kick and gone again back in Cancha.
		Assert.Contains("anuncio: banner", ir("tap 1", "wait 4.1"));
		Assert.DoesNotContain("banner", ir("wait 1"));
		for (int tiro = 1; tiro < 10; tiro++)
		{
			patear(tiro % 2 == 0);
		}
		// It is up again on the result screen and gone on the menu.
		Assert.Contains("anuncio: banner", ir("wait 0.1"));
		Assert.DoesNotContain("banner", ir("click VolverMainMenu"));
	}
}
