using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test launches the game from its first scene with no saved cup, and drives it with the
/// example's commands.
/// </summary>
public abstract class Partida
{
	protected Partida()
	{
		PlayerPrefs.DeleteAll();
		Consola.iniciar();
	}

	protected static string ir(params string[] comandos)
	{
		string pantalla = "";
		foreach (string comando in comandos)
		{
			pantalla = Consola.ejecutar(comando);
		}
		return pantalla;
	}

	protected static T script<T>() where T : Component
	{
		foreach (GameObject objeto in Motor.objetos)
		{
			T buscado = objeto.GetComponent<T>();
			if (buscado)
			{
				return buscado;
			}
		}
		return null;
	}

	protected static GlobalManager global
	{
		get { return script<GlobalManager>(); }
	}

	protected static string a_la_cancha(int propio, int rival)
	{
		return ir("wait 11", "click IrAmistoso", "click InsercionPais " + propio, "click InsercionPais " + rival, "click AmistosoListo");
	}

	/// <summary>
	/// One kick, with the CPU's pick sent beforehand: a goal when the picks differ, whoever kicks.
	/// The kick and NivelCambio play out.
	/// </summary>
	protected static string patear(bool gol)
	{
		script<CPUScript>().accion_enviada = true;
		script<GameManager>().accion_cpu = gol ? 2 : 1;
		return ir("tap 1", "wait 5.2");
	}

	protected static string a_la_copa(int equipo)
	{
		return ir("wait 11", "click IrCopa", "click StartNewGame", "click CodigoPais " + equipo, "click MandarCopa");
	}

	// The ten kicks of a match that the player wins 5-0 or loses 0-5; returns the result screen.
	protected static string jugar(bool gana)
	{
		string pantalla = "";
		for (int tiro = 0; tiro < 10; tiro++)
		{
			pantalla = patear(tiro % 2 == 0 ? gana : !gana);
		}
		return pantalla;
	}

	// Brazil's three group matches; returns the screen of FinalPrimeraParteCopa.
	protected static string fase_de_grupos(bool gana)
	{
		a_la_copa(3);
		string pantalla = "";
		for (int fecha = 1; fecha <= 3; fecha++)
		{
			ir("click ComenzarFecha");
			jugar(gana);
			pantalla = ir("click ContinuarCopa");
		}
		return pantalla;
	}
}
