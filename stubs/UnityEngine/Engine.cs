// Stand-in for the Unity engine: the loop that runs the scripts' messages, one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host calls Frame; each frame is 0.02 s of game time, scaled by Time.timeScale.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 0.02f;

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static double time;
		internal static string sceneName = "", pendingScene;
		internal static AsyncOperation loading;
		static bool building;
		static int frame;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; public int frame; }
		class Pending { public MonoBehaviour owner; public string method; public GameObject obj; public double due; }

		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Pending> destroys = new List<Pending>();
		static readonly HashSet<SpriteRenderer> seen = new HashSet<SpriteRenderer>();
		static List<(Collider2D, Collider2D)> touching = new List<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Frame()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;

			foreach (MonoBehaviour c in Scripts())
				if (!c.started && Receives(c)) { c.started = true; Send(c, "Start"); }
			// FixedUpdate and physics run exactly once per frame, and not at all while timeScale
			// is 0, unlike Unity, which steps them on its own fixed timestep, zero or more times
			// per frame.
			if (Time.timeScale > 0)
			{
				foreach (MonoBehaviour c in Scripts())
					if (Receives(c)) Send(c, "FixedUpdate");
				Physics();
			}
			foreach (MonoBehaviour c in Scripts())
				if (Receives(c)) Send(c, "Update");

			foreach (Pending p in invokes.Where(Due).OrderBy(p => p.due).ToList())
				if (invokes.Remove(p)) Send(p.owner, p.method);
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && r.frame < frame && r.until <= time + 1e-6) Step(r);
			Visibility();
			foreach (Pending p in destroys.Where(Due).ToList())
				if (destroys.Remove(p)) Remove(p.obj);

			if (loading != null && loading.progress < 0.9f)
				loading.progress = Math.Min(loading.progress + 0.1f, 0.9f);
			else if (loading != null)
			{
				loading.progress = 1f;
				loading.isDone = true;
				pendingScene = loading.scene;
				loading = null;
			}
			if (pendingScene != null)
				Load();
		}

		static bool Due(Pending p) => p.due <= time + 1e-6;

		internal static IEnumerable<GameObject> All() => roots.ToList().SelectMany(Subtree);

		static IEnumerable<GameObject> Subtree(GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Subtree(c.gameObject)));

		static List<Component> Live() => All().Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();

		static IEnumerable<MonoBehaviour> Scripts() => Live().OfType<MonoBehaviour>();

		static bool Receives(MonoBehaviour c) => c.enabled && c.gameObject.activeInHierarchy;

		static void Send(MonoBehaviour c, string name, params object[] args)
		{
			if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
				methods[(c.GetType(), name)] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { m?.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(c.GetType().Name + "." + name + ": " + e.InnerException); }
		}

		static void Message(GameObject g, string name, params object[] args)
		{
			foreach (MonoBehaviour c in g.components.OfType<MonoBehaviour>().ToList())
				if (Receives(c)) Send(c, name, args);
		}

		/// <summary>Awake once per component, then OnEnable, for every object that is now active in the hierarchy.</summary>
		internal static void Activate(GameObject root)
		{
			if (building) return;
			foreach (GameObject g in Subtree(root).Where(g => g.activeInHierarchy).ToList())
				foreach (MonoBehaviour c in g.components.OfType<MonoBehaviour>().ToList())
				{
					if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
					if (Receives(c)) Send(c, "OnEnable");
				}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add(new Pending { owner = owner, method = method, due = time + delay });
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
		static void Step(Routine r)
		{
			bool more = false;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Console.Error.WriteLine(r.owner.GetType().Name + " coroutine: " + e); }
			if (!more) { routines.Remove(r); return; }
			r.frame = frame;
			r.until = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		internal static void StopCoroutines(GameObject root)
		{
			List<GameObject> gone = Subtree(root).ToList();
			routines.RemoveAll(r => gone.Contains(r.owner.gameObject));
		}

		internal static void Destroy(GameObject obj, float delay)
		{
			destroys.Add(new Pending { obj = obj, due = time + delay });
		}

		static void Remove(GameObject obj)
		{
			if (obj.destroyed) return;
			if (obj.transform.parent == null) roots.Remove(obj); else obj.transform.parent.children.Remove(obj.transform);
			foreach (GameObject g in Subtree(obj)) g.destroyed = true;
			routines.RemoveAll(r => r.owner.gameObject.destroyed);
			invokes.RemoveAll(p => p.owner.gameObject.destroyed);
		}

		/// <summary>Moves bodies by their velocity, then tells both objects of each pair of boxes that starts to overlap.</summary>
		static void Physics()
		{
			foreach (Rigidbody2D body in Live().OfType<Rigidbody2D>())
				body.position = body.position + body.velocity * Time.deltaTime;

			List<Collider2D> colliders = Live().OfType<Collider2D>().ToList();
			List<(Collider2D, Collider2D)> now = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if ((a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && a.Overlaps(b))
						now.Add((a, b));
				}
			// Each newly overlapping pair with at least one body gets only OnTriggerEnter2D, as if
			// it were a trigger. Unlike Unity, there is no OnTriggerStay2D, OnTriggerExit2D or
			// collision message.
			foreach ((Collider2D a, Collider2D b) in now.Except(touching).ToList())
			{
				Message(a.gameObject, "OnTriggerEnter2D", b);
				Message(b.gameObject, "OnTriggerEnter2D", a);
			}
			touching = now;
		}

		/// <summary>OnBecameInvisible for a sprite that was inside the main camera's view and has left it.</summary>
		static void Visibility()
		{
			Camera camera = Camera.main;
			if (camera == null) return;
			foreach (SpriteRenderer renderer in Live().OfType<SpriteRenderer>())
			{
				// Visibility is judged by the object's position point against the main camera
				// alone, unlike Unity, which uses the renderer's bounds and every camera.
				if (camera.Sees(renderer.transform.position)) seen.Add(renderer);
				else if (seen.Remove(renderer)) Message(renderer.gameObject, "OnBecameInvisible");
			}
		}

		/// <summary>Destroys the scene and builds the one the host registered under that name.</summary>
		static void Load()
		{
			sceneName = pendingScene;
			pendingScene = null;
			foreach (GameObject g in roots.ToList()) Remove(g);
			destroys.Clear();
			seen.Clear();
			touching.Clear();
			building = true;
			try { SceneManagement.SceneManager.builders[sceneName](); }
			finally { building = false; }
			foreach (GameObject g in roots.ToList()) Activate(g);
		}
	}
}
