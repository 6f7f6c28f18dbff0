/*
 * Runs the game from typed commands and returns its state as text. ejecutar splits a line into a
 * command, and turns it into one Motor frame carrying the input: escape, a touch, or a method call
 * that runs at the end of the frame. It then calls asentar to run more frames until a new scene
 * has settled, and returns pantalla's listing of the active objects. click finds its target by
 * scanning Motor.objetos for a scene script that declares the method, and is refused while that
 * button is hidden. iniciar must run first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Typed commands in place of the screen's buttons and touches, and the screen as text.
/// </summary>
public static class Consola
{
	/// <summary>
	/// Seconds per frame, so "wait 1" runs Math.Round(1 / 0.02) = 50 frames.
	/// </summary>
	const float paso = 0.02f;

	public static void iniciar()
	{
		// The builders must be registered before Motor.iniciar builds "Logo" from Motor.escenas.
		Escenas.registrar();
		Motor.iniciar("Logo");
	}

	/// <summary>
	/// wait S, click Method [n], tap n, back or touch. The input goes into one frame, and the screen
	/// is returned once a scene loaded by the command has started.
	/// </summary>
	public static string ejecutar(string linea)
	{
		string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string orden = partes.Length > 0 ? partes[0] : "";
		string dato = partes.Length > 1 ? partes[1] : "";
		// The number is the last word, not the second: "click InsercionPais 3" gives 3, and a line
		// that ends in no number leaves 0.
		int.TryParse(partes.Length > 0 ? partes[partes.Length - 1] : "", out int numero);
		// Invariant culture makes "0.9" parse with a dot on any machine; a wait without a valid
		// number falls through to "no se entiende".
		if (orden == "wait" && float.TryParse(dato, NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos))
		{
			bool cargo = false;
			// "wait 0.9" runs 45 frames and "wait 0" runs none; the loop stops early once
			// Application.Quit has set terminado.
			for (int i = 0; i < Math.Round(segundos / paso) && !Motor.terminado; i++)
			{
				cargo = Motor.cuadro(paso);
			}
			// Only the last waited frame decides: if it loaded a scene, frames go on until two
			// quiet ones follow; otherwise 2 adds no frame.
			asentar(cargo ? 0 : 2);
		}
		else if (orden == "click" && dato != "")
		{
			MonoBehaviour script = script_con(dato);
			if (!script)
			{
				return "ningún script de la escena tiene " + dato;
			}
			if (!en_pantalla(script, dato))
			{
				return "el botón de " + dato + " no está en pantalla";
			}
			// A method with one parameter gets numero, so "click CodigoPais 16" passes 16; any
			// other method is called without arguments.
			bool con_numero = script.GetType().GetMethod(dato).GetParameters().Length == 1;
			// Passed as the frame's clic, the call runs after every Start and Update, and a scene
			// it requests loads in that same frame.
			Motor.cuadro(paso, false, false, () => Motor.invocar(script, dato, con_numero ? new object[] { numero } : new object[0]));
			asentar(0);
		}
		else if (orden == "tap" && dato != "")
		{
			PuntosScript punto = punto_de_tiro(numero);
			if (!punto)
			{
				return "no hay punto de tiro " + numero;
			}
			Motor.cuadro(paso, false, false, () => Motor.invocar(punto, "OnMouseDown"));
			asentar(0);
		}
		else if (orden == "back" || orden == "touch")
		{
			// The key or touch is held for this one frame only; Motor clears both before the click
			// and the scene load.
			Motor.cuadro(paso, orden == "back", orden == "touch");
			asentar(0);
		}
		else
		{
			return "no se entiende: " + linea;
		}
		return pantalla();
	}

	// Frames run until two in a row have loaded no scene, so that a new scene has started.
	static void asentar(int quietos)
	{
		// Starting from 0, at least two frames run; a frame that loads a scene sets the count back
		// to 0.
		while (quietos < 2 && !Motor.terminado)
		{
			quietos = Motor.cuadro(paso) ? 0 : quietos + 1;
		}
	}

	/// <summary>
	/// Returns the first match in Motor.objetos order. DeclaredOnly ignores inherited methods, and
	/// objects kept across loads are skipped, so GlobalManager is never a click target.
	/// </summary>
	static MonoBehaviour script_con(string metodo)
	{
		foreach (GameObject objeto in Motor.objetos)
		{
			foreach (MonoBehaviour script in objeto.GetComponents<MonoBehaviour>())
			{
				MethodInfo llamado = script.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (Motor.es_de_la_escena(objeto) && llamado != null)
				{
					return script;
				}
			}
		}
		return null;
	}

	static bool en_pantalla(MonoBehaviour script, string metodo)
	{
		// The key is "Type.Method", as in "GameManager.IrAlInicio"; a button that is not listed
		// counts as on screen.
		if (!Escenas.botones.TryGetValue(script.GetType().Name + "." + metodo, out string[] campos))
		{
			return true;
		}
		// Any one field is enough: "AmistosoSelec.Reelegir" is pressable while either
		// btn_reelegir_player or btn_reelegir_cpu is active.
		return Array.Exists(campos, campo => ((GameObject)script.GetType().GetField(campo).GetValue(script)).activeInHierarchy);
	}

	static PuntosScript punto_de_tiro(int numero)
	{
		foreach (GameObject objeto in Motor.objetos)
		{
			PuntosScript punto = objeto.GetComponent<PuntosScript>();
			// Only an active shooting point counts, so a hidden point gives the "no hay punto de
			// tiro" reply.
			if (punto && punto.num_accion == numero && objeto.activeInHierarchy)
			{
				return punto;
			}
		}
		return null;
	}

	/// <summary>
	/// A line for the scene, then one for each active object: its name and what it shows.
	/// </summary>
	public static string pantalla()
	{
		string texto = "== " + Application.loadedLevelName + "\n";
		foreach (GameObject objeto in Motor.objetos)
		{
			if (!objeto.activeInHierarchy)
			{
				continue;
			}
			List<string> muestra = new List<string>();
			Text letrero = objeto.GetComponent<Text>();
			Image imagen = objeto.GetComponent<Image>();
			Animator animacion = objeto.GetComponent<Animator>();
			SpriteRenderer figura = objeto.GetComponent<SpriteRenderer>();
			GoogleAdMobDemoScript anuncio = objeto.GetComponent<GoogleAdMobDemoScript>();
			// Values are appended in a fixed order: text, sprite name, fill, animator parameters,
			// alpha, "off", "banner". An object that shows none of them prints only its name, as
			// "musica" does.
			if (letrero && letrero.text != "")
			{
				muestra.Add(letrero.text);
			}
			if (imagen && imagen.sprite)
			{
				muestra.Add(imagen.sprite.name);
			}
			// Listed only below 1 and with two decimals, so 0.5 prints "relleno 0.50".
			if (imagen && imagen.fillAmount < 1)
			{
				muestra.Add("relleno " + imagen.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
			}
			if (animacion)
			{
				foreach (KeyValuePair<string, object> parametro in animacion.parametros)
				{
					muestra.Add(parametro.Key + "=" + parametro.Value);
				}
			}
			// An opaque sprite shows nothing here; a logo at alpha 0 prints "alfa 0.00".
			if (figura && figura.color.a < 1)
			{
				muestra.Add("alfa " + figura.color.a.ToString("0.00", CultureInfo.InvariantCulture));
			}
			if ((animacion && !animacion.enabled) || (figura && !figura.enabled))
			{
				muestra.Add("off");
			}
			if (anuncio && anuncio.banner_visible)
			{
				muestra.Add("banner");
			}
			texto += objeto.name + (muestra.Count > 0 ? ": " + string.Join(" ", muestra) : "") + "\n";
		}
		return texto;
	}
}
