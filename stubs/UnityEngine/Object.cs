// Stand-in for the Unity engine: objects, components and the scene hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only an exact name matches here. Unity's GameObject.Find also reads a name containing a
	/// slash as a path through the hierarchy.
	/// </summary>
	public class Object
	{
		public string name;

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>
		/// The cast means only GameObjects can be destroyed here. Unity's Destroy also takes a
		/// component and removes just that component.
		/// </summary>
		public static void Destroy(Object obj, float t) { Engine.Destroy((GameObject)obj, t); }

		/// <summary>Clones a GameObject with its children and components as a new root.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject can be cloned here. Unity also takes a component, clones its
			// GameObject and returns the matching component on the clone.
			GameObject clone = ((GameObject)(Object)original).Clone();
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.localRotation = rotation.normalized;
			Engine.Activate(clone);
			return clone as T;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find(string name) => Engine.All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public bool CompareTag(string tag) => this.tag == tag;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		/// <summary>Activating wakes the object and its children; deactivating stops their coroutines.</summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Engine.Activate(this);
			else if (was && !value)
				Engine.StopCoroutines(this);
		}

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name) { tag = tag, active = active };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Where(c => !(c is Transform)))
				copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in transform.children)
				child.gameObject.Clone().transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	}

	/// <summary>Children follow their parent's position; rotations do not carry positions along.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 keep = position;
				if (parentTransform == null) Engine.roots.Remove(gameObject); else parentTransform.children.Remove(this);
				parentTransform = value;
				if (value == null) Engine.roots.Add(gameObject); else value.children.Add(this);
				position = keep;
			}
		}

		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}
}
