// Stand-in for the Unity engine: random numbers, time, input, the application, scene loading and the
// saved prefs, as the game's scripts call them. The host sets time and input through Motor.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random generador = new System.Random();

		// max is excluded.
		public static int Range(int min, int max)
		{
			return generador.Next(min, max);
		}

		public static void InitState(int seed)
		{
			generador = new System.Random(seed);
		}
	}

	public static class Time
	{
		// The frame's step times timeScale, so a timeScale of 0 freezes every timer.
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool escape;
		public static int touchCount { get; internal set; }

		public static bool GetKey(KeyCode key)
		{
			return key == KeyCode.Escape && escape;
		}

		// A press lasts one frame here, so the key goes down on each frame that it is held.
		public static bool GetKeyDown(KeyCode key)
		{
			return GetKey(key);
		}

		public static Touch GetTouch(int index)
		{
			return new Touch { phase = TouchPhase.Began };
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
		}

		// Prints the address and opens nothing.
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Motor.terminado = true;
		}
	}

	/// <summary>
	/// Kept in a plain text file in the working folder, a key and its value a line, read at each
	/// launch and written on every change. A missing key reads "" or 0.
	/// </summary>
	public static class PlayerPrefs
	{
		const string archivo = "PlayerPrefs.txt";
		static Dictionary<string, string> valores = new Dictionary<string, string>();

		internal static void cargar()
		{
			valores = new Dictionary<string, string>();
			if (File.Exists(archivo))
			{
				foreach (string linea in File.ReadAllLines(archivo))
				{
					string[] partes = linea.Split('\t', 2);
					valores[partes[0]] = partes[1];
				}
			}
		}

		static void guardar()
		{
			List<string> lineas = new List<string>();
			foreach (KeyValuePair<string, string> valor in valores)
			{
				lineas.Add(valor.Key + "\t" + valor.Value);
			}
			File.WriteAllLines(archivo, lineas);
		}

		public static bool HasKey(string key)
		{
			return valores.ContainsKey(key);
		}

		public static string GetString(string key)
		{
			return valores.TryGetValue(key, out string valor) ? valor : "";
		}

		public static int GetInt(string key)
		{
			int.TryParse(GetString(key), out int valor);
			return valor;
		}

		public static void SetString(string key, string value)
		{
			valores[key] = value;
			guardar();
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void DeleteKey(string key)
		{
			valores.Remove(key);
			guardar();
		}

		public static void DeleteAll()
		{
			valores.Clear();
			guardar();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Takes effect at the end of the frame; the last request of the frame wins.
		public static void LoadScene(string sceneName)
		{
			Motor.escena_pedida = sceneName;
		}
	}
}
