// Stand-in for the Unity engine: the built-in components the scripts use, physics, camera, sprites, sound and particles.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		/// <summary>
		/// Bodies move only by this velocity, with no gravity, mass or drag, unlike a dynamic
		/// Rigidbody2D in Unity, which falls under gravity by default.
		/// </summary>
		public Vector2 velocity;

		public Vector2 position
		{
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}
	}

	/// <summary>A box of the given size around its object's position.</summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return System.Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && System.Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	/// <summary>An orthographic camera: it sees orthographicSize up and down, times aspect sideways.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect = 1f;

		public static Camera main => Engine.All().Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		internal bool Sees(Vector3 point)
		{
			Vector3 p = transform.position;
			return System.Math.Abs(point.x - p.x) <= orthographicSize * aspect && System.Math.Abs(point.y - p.y) <= orthographicSize;
		}
	}

	/// <summary>A blank placeholder for art: only its name.</summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Play only sets the flag, so isPlaying stays true until Stop, whereas in Unity it turns
		/// false once a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	public enum ParticleSystemSimulationSpace { Local, World }

	public class ParticleSystem : Component
	{
		public float startSpeed = 5f;

		public VelocityOverLifetimeModule velocityOverLifetime { get; } = new VelocityOverLifetimeModule();

		public class VelocityOverLifetimeModule
		{
			public bool enabled;
			public ParticleSystemSimulationSpace space;
			public MinMaxCurve x, y, z;
		}

		/// <summary>Either a curve times a multiplier, or a constant between two values.</summary>
		public class MinMaxCurve
		{
			public readonly float multiplier, constantMin, constantMax;
			public readonly AnimationCurve curve;

			public MinMaxCurve(float multiplier, AnimationCurve curve) { this.multiplier = multiplier; this.curve = curve; }

			public MinMaxCurve(float constantMin, float constantMax) { this.constantMin = constantMin; this.constantMax = constantMax; }
		}
	}

	public class AnimationCurve
	{
		public readonly List<(float time, float value)> keys = new List<(float time, float value)>();

		public int AddKey(float time, float value)
		{
			keys.Add((time, value));
			return keys.Count - 1;
		}
	}

	public class EllipsoidParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		internal string scene;

		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
