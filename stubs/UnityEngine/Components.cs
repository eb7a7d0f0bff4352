// Stand-in for the Unity engine (UnityEngine): the built-in components, assets and attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Component
	{
		public float orthographicSize = 5;

		/// <summary>
		/// The camera on the active object tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
		public Bounds bounds;
	}

	public class Texture2D : Object
	{
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
	}

	/// <summary>
	/// Holds the controller's parameters; a trigger reads as a set bool.
	/// </summary>
	public class Animator : Component
	{
		readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

		public void SetTrigger(string name)
		{
			// The trigger stays set here; Unity resets a trigger once a transition consumes it.
			parameters[name] = 1;
		}

		public bool GetBool(string name)
		{
			return GetFloat(name) != 0;
		}

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
		}

		public float GetFloat(string name)
		{
			float value;
			parameters.TryGetValue(name, out value);
			return value;
		}

		public override string ToString()
		{
			return string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class AudioListener : Component
	{
		public static bool pause;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class MultilineAttribute : Attribute
	{
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}
}
