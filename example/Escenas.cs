using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of each scene: builds its objects and fills the Inspector fields that the
/// scripts read and never set themselves. Codes 1 to 16 follow the order of paises.
/// </summary>
public static class Escenas
{
	public static readonly string[] paises = { "ARGENTINA", "BOLIVIA", "BRAZIL", "CHILE", "COLOMBIA", "COSTA RICA", "ECUADOR", "HAITI",
		"JAMAICA", "MEXICO", "PANAMA", "PARAGUAY", "PERU", "URUGUAY", "USA", "VENEZUELA" };

	/// <summary>
	/// The buttons that a script shows and hides, as Script.Method: the button is on screen while one
	/// of these GameObject fields is active. Every other button can always be pressed.
	/// </summary>
	public static readonly Dictionary<string, string[]> botones = new Dictionary<string, string[]>
	{
		{ "AmistosoSelec.AmistosoListo", new[] { "boton_listo" } },
		{ "AmistosoSelec.Reelegir", new[] { "btn_reelegir_player", "btn_reelegir_cpu" } },
		{ "CargarPartida.CargarJuego", new[] { "boton_cargar_partida" } },
		{ "CopaSelec.Reelegir", new[] { "btn_reelegir" } },
		{ "CopaSelec.MandarCopa", new[] { "btn_jugar" } },
		{ "GameManager.RegresarJuego", new[] { "panel_pausa" } },
		{ "GameManager.IrAlInicio", new[] { "panel_pausa" } },
		{ "EliminatoriaCopa.JugarProxPartido", new[] { "boton_jugar", "boton_salir" } },
		{ "ResultadoPartidoEliminatoria.SeguirCopa", new[] { "panel_victoria", "panel_campeon" } },
		{ "CampeonCopa.TerminarCopa", new[] { "boton_salir" } },
	};

	public static void registrar()
	{
		Motor.escenas["Logo"] = Logo;
		Motor.escenas["MainMenu"] = () => escena<MainMenuManager>();
		Motor.escenas["EleccionAmistosos"] = () => escena<AmistosoSelec>();
		Motor.escenas["Cancha"] = Cancha;
		Motor.escenas["NivelCambio"] = () => escena<EntreTiempo>();
		Motor.escenas["GanadorAmistoso"] = () => escena<GanadorAmistosoManager>();
		Motor.escenas["CargarPartida"] = () => escena<CargarPartida>();
		Motor.escenas["EleccionCopa"] = () => escena<CopaSelec>();
		Motor.escenas["CopaTablaPosiciones"] = () => escena<CalendarioJuegosCopa>();
		Motor.escenas["GanadorPartidoCopa"] = () => escena<ResultadoPartidoLiguilla>();
		Motor.escenas["FinalPrimeraParteCopa"] = () => escena<FinalPrimeraParteCopa>();
		Motor.escenas["EliminatoriasCopa"] = () => escena<EliminatoriaCopa>();
		Motor.escenas["GanadorEliminatoriaCopa"] = () => escena<ResultadoPartidoEliminatoria>();
		Motor.escenas["CampeonCopa"] = () => escena<CampeonCopa>();
	}

	static T escena<T>() where T : MonoBehaviour
	{
		T script = new GameObject(typeof(T).Name).AddComponent<T>();
		cablear(script);
		return script;
	}

	static void Logo()
	{
		escena<LogoMELRERIX>().logo.color = new Color(1f, 1f, 1f, 0f);
		GameObject objeto_global = new GameObject("GlobalManager");
		objeto_global.tag = "GlobalManager";
		GlobalManager global_manager = objeto_global.AddComponent<GlobalManager>();
		global_manager.sonido_btn = objeto_global.AddComponent<AudioSource>();
		GameObject anuncio = new GameObject("anuncio");
		global_manager.ads = anuncio.AddComponent<GoogleAdMobDemoScript>();
		anuncio.AddComponent<DontDestroyAd>();
	}

	static void Cancha()
	{
		GameObject objeto_manager = new GameObject("GameManager");
		objeto_manager.tag = "GameManager";
		GameManager game_manager = objeto_manager.AddComponent<GameManager>();
		game_manager.anim_portero = actor("anim_portero");
		game_manager.anim_balon = actor("anim_balon");
		game_manager.Pateadores = new GameObject[16];
		for (int i = 0; i < 16; i++)
		{
			game_manager.Pateadores[i] = Motor.prefab("pateador " + paises[i]);
			game_manager.Pateadores[i].tag = "Pateador";
			game_manager.Pateadores[i].AddComponent<Animator>();
		}
		// anim_pateador is found by the script in Start.
		cablear(game_manager, "anim_pateador");
		new GameObject("CPUScript").AddComponent<CPUScript>();
		game_manager.puntos_tiro = new SpriteRenderer[6];
		for (int n = 1; n <= 6; n++)
		{
			GameObject punto = new GameObject("punto " + n);
			PuntosScript puntos = punto.AddComponent<PuntosScript>();
			puntos.num_accion = n;
			game_manager.puntos_tiro[n - 1] = punto.AddComponent<SpriteRenderer>();
			cablear(puntos);
		}
		GameObject musica = new GameObject("musica");
		musica.tag = "Musica";
		musica.AddComponent<AudioSource>();
		musica.AddComponent<DontDestroyMusica>();
	}

	static Animator actor(string nombre)
	{
		GameObject objeto = new GameObject(nombre);
		objeto.tag = "Actores";
		return objeto.AddComponent<Animator>();
	}

	/// <summary>
	/// A component field gets a new active object named after the field, a GameObject field a new
	/// one that stays inactive until a script shows it, a Sprite or Font a blank one, a Sprite[] the
	/// flags and a string[] the country names. Fields already set, or typed as a project script, stay.
	/// </summary>
	static void cablear(MonoBehaviour script, params string[] saltar)
	{
		foreach (FieldInfo campo in script.GetType().GetFields())
		{
			Type tipo = campo.FieldType;
			object valor = campo.GetValue(script);
			bool lleno = valor is Array arreglo ? Array.IndexOf(arreglo, null) < 0 : valor != null;
			if (lleno || Array.IndexOf(saltar, campo.Name) >= 0)
			{
				continue;
			}
			if (tipo == typeof(Text) || tipo == typeof(Image) || tipo == typeof(Animator) || tipo == typeof(SpriteRenderer) || tipo == typeof(AudioSource))
			{
				campo.SetValue(script, new GameObject(campo.Name).AddComponent(tipo));
			}
			if (tipo == typeof(GameObject))
			{
				GameObject objeto = new GameObject(campo.Name);
				objeto.SetActive(false);
				campo.SetValue(script, objeto);
			}
			if (tipo == typeof(Sprite))
			{
				campo.SetValue(script, new Sprite { name = campo.Name });
			}
			if (tipo == typeof(Font))
			{
				campo.SetValue(script, new Font { name = campo.Name });
			}
			if (tipo == typeof(Sprite[]))
			{
				campo.SetValue(script, Array.ConvertAll(paises, pais => new Sprite { name = pais }));
			}
			if (tipo == typeof(string[]))
			{
				campo.SetValue(script, paises.Clone());
			}
		}
	}
}
