// Stand-in for the Unity engine: the components and values that the game's scripts use, holding
// their state so that a host can read what would be drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class Font : Object
	{
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		// t is clamped to 0..1.
		public static Color Lerp(Color a, Color b, float t)
		{
			t = t < 0 ? 0 : (t > 1 ? 1 : t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity
		{
			get { return new Quaternion(); }
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public int sortingOrder;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, object> parametros = new Dictionary<string, object>();

		/// <summary>
		/// Any name is stored here, while Unity's Animator only sets parameters that its controller
		/// defines.
		/// </summary>
		public void SetInteger(string name, int value)
		{
			parametros[name] = value;
		}

		public void SetBool(string name, bool value)
		{
			parametros[name] = value;
		}

		internal override Component clonar()
		{
			Animator copia = (Animator)base.clonar();
			copia.parametros = new Dictionary<string, object>(parametros);
			return copia;
		}
	}

	public class AudioSource : Behaviour
	{
		public int veces_tocado;

		/// <summary>
		/// Nothing plays; each call only adds one to veces_tocado.
		/// </summary>
		public void Play()
		{
			veces_tocado++;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Font font;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}
}
