// 替身：Unity 引擎的物体与组件（Object、GameObject、Component、Transform、Behaviour、MonoBehaviour、Renderer、BoxCollider、Camera），只有脚本调用的成员与宿主所需的部分
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;

		public virtual string name { get; set; }

		//被销毁的物体当作 false
		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj._destroyed;
		}

		public static void Destroy(Object obj)
		{
			// Acts at once and marks only this object's components; Unity destroys after the
			// current update and takes a GameObject's children along.
			obj._destroyed = true;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				((Component)obj).gameObject._components.Remove((Component)obj);
				return;
			}
			GameObject._all.Remove(go);
			foreach (Component component in go._components) component._destroyed = true;
		}

		//载入关卡时保留
		public static void DontDestroyOnLoad(Object target)
		{
			Component component = target as Component;
			(component != null ? component.gameObject : (GameObject)target)._kept = true;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> _all = new List<GameObject>();
		internal List<Component> _components = new List<Component>();
		internal bool _kept;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			_all.Add(this);
		}

		public static GameObject Find(string name)
		{
			// Matches the exact name among all live objects; Unity's Find also takes paths and
			// skips inactive objects.
			return _all.Find(go => go.name == name);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in _components)
			{
				if (component is T found) return found;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			Collect(list);
			return list.ToArray();
		}

		void Collect<T>(List<T> list) where T : Component
		{
			foreach (Component component in _components)
			{
				if (component is T found) list.Add(found);
			}
			foreach (Transform child in transform) child.gameObject.Collect(list);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			_components.Add(component);
			Application.Added(component);
			return component;
		}

		//向物体上的每个组件发消息
		public void SendMessage(string methodName)
		{
			// A method no component has is skipped silently; Unity's SendMessage reports an error
			// for it by default.
			foreach (Component component in _components.ToArray()) Application.Call(component, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Transform _parent;
		List<Transform> _children = new List<Transform>();

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent._children.Remove(this);
				_parent = value;
				if (value != null) value._children.Add(this);
			}
		}

		//只找直属子物体
		public Transform Find(string name)
		{
			return _children.Find(child => child.name == name);
		}

		public IEnumerator GetEnumerator()
		{
			return _children.GetEnumerator();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Component
	{
		public Vector3 size;
	}

	public class Camera : Behaviour
	{
		public static Camera main;
		/// <summary>
		/// A fixed 960 by 640 screen; Unity reports the real size.
		/// </summary>
		public int pixelWidth = 960, pixelHeight = 640;

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
