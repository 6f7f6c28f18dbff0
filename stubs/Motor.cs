// Stand-in for the Unity engine: the player loop that a host drives, one frame a call. The host
// registers a builder for each scene; scripts' Start and Update are found by name, as the engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Motor
	{
		public static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>();
		public static readonly List<GameObject> objetos = new List<GameObject>();
		public static bool terminado;
		internal static string escena_pedida;
		static readonly HashSet<MonoBehaviour> iniciados = new HashSet<MonoBehaviour>();

		// A launch: every object goes, the saved prefs are read again and the first scene is built.
		public static void iniciar(string escena)
		{
			foreach (GameObject objeto in objetos.ToArray())
			{
				Object.Destroy(objeto);
			}
			iniciados.Clear();
			terminado = false;
			Time.timeScale = 1;
			PlayerPrefs.cargar();
			escena_pedida = escena;
			cargar_escena();
		}

		// An object that is not in the scene until it is instantiated.
		public static GameObject prefab(string nombre)
		{
			GameObject objeto = new GameObject(nombre);
			objetos.Remove(objeto);
			return objeto;
		}

		public static bool es_de_la_escena(GameObject objeto)
		{
			return !objeto.conservar;
		}

		/// <summary>
		/// One frame: Start on the scripts that have not started, then Update on each; the input is
		/// held through them and the click is made at the end, before a requested scene load, the
		/// last request of the frame winning. Returns whether a scene was loaded.
		/// </summary>
		public static bool cuadro(float paso, bool escape = false, bool toque = false, Action clic = null)
		{
			Time.deltaTime = paso * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Input.escape = escape;
			Input.touchCount = toque ? 1 : 0;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject objeto in objetos)
			{
				scripts.AddRange(objeto.GetComponents<MonoBehaviour>());
			}
			foreach (MonoBehaviour script in scripts)
			{
				if (corre(script) && iniciados.Add(script))
				{
					invocar(script, "Start");
				}
			}
			foreach (MonoBehaviour script in scripts)
			{
				if (corre(script) && iniciados.Contains(script))
				{
					invocar(script, "Update");
				}
			}
			Input.escape = false;
			Input.touchCount = 0;
			if (clic != null)
			{
				clic();
			}
			if (escena_pedida == null)
			{
				return false;
			}
			cargar_escena();
			return true;
		}

		// Calls a script's method by name, private ones too; an exception is printed and play goes on.
		public static void invocar(MonoBehaviour script, string metodo, params object[] argumentos)
		{
			MethodInfo llamado = script.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (llamado == null)
			{
				return;
			}
			try
			{
				llamado.Invoke(script, argumentos.Length > 0 ? argumentos : null);
			}
			catch (TargetInvocationException error)
			{
				Console.Error.WriteLine(script.GetType().Name + "." + metodo + ": " + error.InnerException.GetType().Name + ": " + error.InnerException.Message);
			}
		}

		static bool corre(MonoBehaviour script)
		{
			return script && script.enabled && script.gameObject.activeInHierarchy;
		}

		static void cargar_escena()
		{
			string escena = escena_pedida;
			escena_pedida = null;
			foreach (GameObject objeto in objetos.ToArray())
			{
				if (!objeto.conservar)
				{
					Object.Destroy(objeto);
				}
			}
			Application.loadedLevelName = escena;
			Time.timeSinceLevelLoad = 0;
			escenas[escena]();
		}
	}
}
