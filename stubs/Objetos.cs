// Stand-in for the Unity engine: its objects, components and game objects, with only the members that
// the game's scripts and the example's host call. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destruido;

		// As in the engine, a destroyed object reads as null and as false.
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destruido;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
			{
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object otro)
		{
			return ReferenceEquals(this, otro);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj)
		{
			obj.destruido = true;
			if (obj is GameObject objeto)
			{
				Motor.objetos.Remove(objeto);
				foreach (Component componente in objeto.componentes)
				{
					componente.destruido = true;
				}
			}
		}

		// The object is kept through every later scene load.
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).conservar = true;
		}

		// Copies the game object with its components and their field values into the current scene.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject modelo = (GameObject)(Object)original;
			GameObject copia = new GameObject(modelo.name + "(Clone)");
			copia.tag = modelo.tag;
			copia.activo = modelo.activo;
			foreach (Component componente in modelo.componentes)
			{
				Component nuevo = componente.clonar();
				nuevo.gameObject = copia;
				copia.componentes.Add(nuevo);
			}
			return (T)(Object)copia;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal virtual Component clonar()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activo = true;
		internal bool conservar;
		internal readonly List<Component> componentes = new List<Component>();

		// A new object belongs to the current scene.
		public GameObject(string name)
		{
			this.name = name;
			Motor.objetos.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activo && !destruido; }
		}

		public void SetActive(bool value)
		{
			activo = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component componente in componentes)
			{
				if (componente is T buscado)
				{
					return buscado;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> hallados = new List<T>();
			foreach (Component componente in componentes)
			{
				if (componente is T buscado)
				{
					hallados.Add(buscado);
				}
			}
			return hallados.ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component componente = (Component)Activator.CreateInstance(componentType);
			componente.gameObject = this;
			componentes.Add(componente);
			return componente;
		}

		// Both finds see active objects of the scene only.
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] hallados = FindGameObjectsWithTag(tag);
			return hallados.Length > 0 ? hallados[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Motor.objetos.FindAll(objeto => objeto.activo && objeto.tag == tag).ToArray();
		}
	}
}
