// Stand-in for the Unity engine (the host, not rebuilt here): objects, components and transforms.
// There is no scene loop: whoever builds the scene sends Awake, Start, Update and OnTriggerEnter through SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool _destroyed;

		/// <summary>No clock is kept, so the object is destroyed at once, whatever t is.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.SendMessage("OnDestroy");
				foreach (Component component in go._listComponent)
				{
					component._destroyed = true;
				}
			}
			obj._destroyed = true;
		}

		/// <summary>As in Unity, a destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a._destroyed;
			bool bNull = (object)b == null || b._destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == (other as Object);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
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
		public Transform transform;

		internal List<Component> _listComponent = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
		}

		/// <summary>Awake is not sent here: the scene's builder sets the fields first, then sends it.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			_listComponent.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in _listComponent)
			{
				T found = component as T;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		/// <summary>Calls the method of that name, private ones too, on each MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in _listComponent.ToArray())
			{
				if (!(component is MonoBehaviour))
				{
					continue;
				}
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
				{
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		/// <summary>Degrees, applied as Unity does: z, then x, then y.</summary>
		public Vector3 eulerAngles;
		public Transform parent;

		public Vector3 forward
		{
			get
			{
				float x = eulerAngles.x * Mathf.Deg2Rad;
				float y = eulerAngles.y * Mathf.Deg2Rad;
				return new Vector3(Mathf.Cos(x) * Mathf.Sin(y), -Mathf.Sin(x), Mathf.Cos(x) * Mathf.Cos(y));
			}
		}

		public Vector3 right
		{
			get
			{
				float x = eulerAngles.x * Mathf.Deg2Rad;
				float y = eulerAngles.y * Mathf.Deg2Rad;
				float z = eulerAngles.z * Mathf.Deg2Rad;
				return new Vector3(Mathf.Cos(z) * Mathf.Cos(y) + Mathf.Sin(z) * Mathf.Sin(x) * Mathf.Sin(y),
					Mathf.Sin(z) * Mathf.Cos(x),
					-Mathf.Cos(z) * Mathf.Sin(y) + Mathf.Sin(z) * Mathf.Sin(x) * Mathf.Cos(y));
			}
		}

		public void SetParent(Transform parent)
		{
			this.parent = parent;
		}
	}
}
