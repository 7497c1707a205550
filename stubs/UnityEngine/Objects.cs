// Stand-in for the Unity engine's objects (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, Renderer, Collider, TextMesh, Animator, AudioSource and the assets):
// a plain headless engine that keeps the running scene in Engine, with only the members that the
// game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A headless scene in which every object, pending destroy and pending invoke is held in
	/// Engine's shared lists, and copies are made by cloning and remapping before they wake.
	/// </summary>
	public class Object
	{
		public string name;

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var clones = new Dictionary<object, object>();
			GameObject copy = Engine.Clone(source, null, clones);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in clones.Values.OfType<Component>())
			{
				Engine.Remap(component, clones);
			}
			Engine.AwakeAll(clones.Values.OfType<Component>().ToList());
			return (T)clones[original];
		}

		public static void Destroy(Object obj)
		{
			// Unity accepts any Object here, components included. This stub casts to GameObject,
			// so passing a component throws.
			Engine.destroying.Add((GameObject)obj);
		}

		public static Object[] FindSceneObjectsOfType(Type type)
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		public bool isPrefab;
		public bool destroyed;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			this.transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool active { get { return activeSelf; } set { activeSelf = value; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Unlike Unity, this only sets the flag and runs no OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (!Engine.building && !isPrefab)
			{
				Engine.AwakeAll(new List<Component> { component });
			}
			return component;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, 0)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, repeatRate));
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		internal Transform parentTransform;

		public Vector3 position
		{
			// Unlike Unity, a parent here only offsets the child by its position. The parent's
			// rotation and scale never affect the child's position, and rotation stays a world
			// value that the parent does not change.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// A new parent keeps the child where it is in the world; the child then follows it.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	// A box of the given size centred on its transform, seen when it lies in Engine.view.
	public class Renderer : Component
	{
		public Vector3 size = Vector3.one;
		public Material material = new Material();
		internal bool visible;

		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	// A trigger box of the given size centred on its transform.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;

		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class Collision
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Animator : Behaviour
	{
		public void Play(string stateName) { Engine.Print("animation: " + stateName); }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public void Play() { Engine.Print("music: " + clip.name + (loop ? " (loop)" : "")); }
		public void Stop() { Engine.Print("music stops"); }
		public void PlayOneShot(AudioClip sound) { Engine.Print("sound: " + sound.name); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
