using System.Collections.Generic;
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

	protected static T buscar<T>(string etiqueta) where T : Component
	{
		return GameObject.FindGameObjectWithTag(etiqueta).GetComponent<T>();
	}

	protected static GlobalManager global
	{
		get { return buscar<GlobalManager>("GlobalManager"); }
	}
}
