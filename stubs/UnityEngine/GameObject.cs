// Stand-in for the Unity engine's scene objects: Object, GameObject, Component and Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object FindObjectOfType(Type type)
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		// The loaded scene's objects; Application.LoadLevel ends them.
		public static List<GameObject> scene = new List<GameObject>();

		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes, unlike Unity, which also sends OnEnable or OnDisable to the
			// object's scripts.
			activeSelf = value;
		}

		public void SetActiveRecursively(bool value)
		{
			SetActive(value);
			foreach(Transform child in transform)
			{
				child.gameObject.SetActiveRecursively(value);
			}
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if(behaviour != null)
			{
				// Awake runs here even on an inactive object, unlike Unity, which delays it until
				// the object first becomes active.
				behaviour.Call("Awake");
			}
			return component;
		}

		public void SendMessage(string methodName, object value)
		{
			// No error is logged when no script has the method, unlike Unity's default for
			// SendMessage.
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				behaviour.Call(methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component, IEnumerable
	{
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if(parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if(value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Transform Find(string path)
		{
			Transform found = this;
			foreach(string part in path.Split('/'))
			{
				found = found.children.FirstOrDefault(c => c.name == part);
				if(found == null)
				{
					return null;
				}
			}
			return found;
		}

		public Transform FindChild(string path)
		{
			return Find(path);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}
}
