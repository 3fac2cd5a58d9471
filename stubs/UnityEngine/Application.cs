// 替身：Unity 引擎的主循环与输入（Application、Input、Time、Debug、Random）。宿主登记各关卡的搭建方法，按帧调用 Start、FixedUpdate、Update，帧末载入关卡
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Application
	{
		//宿主按关卡序号登记的搭建方法
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static int loadedLevel = -1;
		static int _nextLevel = -1;
		//搭建关卡时新加的组件，搭完再一起 Awake
		static List<MonoBehaviour> _awaking;
		static Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

		//帧末才载入
		public static void LoadLevel(int index)
		{
			_nextLevel = index;
		}

		//一帧：先 Start，再 FixedUpdate、Update，帧末载入关卡
		public static void Frame()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject._all.ToArray())
			{
				foreach (Component component in go._components)
				{
					if (component is MonoBehaviour behaviour) behaviours.Add(behaviour);
				}
			}
			foreach (string method in new[] { "Start", "FixedUpdate", "Update" })
			{
				foreach (MonoBehaviour behaviour in behaviours)
				{
					if (behaviour._destroyed || !behaviour.enabled) continue;
					if (!behaviour._started)
					{
						behaviour._started = true;
						Call(behaviour, "Start");
					}
					// FixedUpdate runs exactly once per frame here; Unity runs it on its own fixed
					// timestep, zero or more times per frame.
					if (method != "Start") Call(behaviour, method);
				}
			}
			Input.mouseDown = Input.mouseUp = false;
			if (_nextLevel >= 0) Play(_nextLevel);
		}

		//马上载入：销毁没有保留的物体，搭建关卡，再让新组件 Awake
		public static void Play(int level)
		{
			_nextLevel = -1;
			foreach (GameObject go in GameObject._all.ToArray())
			{
				if (!go._kept) Object.Destroy(go);
			}
			_awaking = new List<MonoBehaviour>();
			levels[level]();
			List<MonoBehaviour> awaking = _awaking;
			_awaking = null;
			loadedLevel = level;
			foreach (MonoBehaviour behaviour in awaking) Call(behaviour, "Awake");
		}

		internal static void Added(Component component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour == null) return;
			if (_awaking != null) _awaking.Add(behaviour);
			else Call(behaviour, "Awake");
		}

		//像引擎那样按名字调用脚本的（私有）方法
		internal static void Call(Component component, string method)
		{
			(Type, string) key = (component.GetType(), method);
			if (!_methods.TryGetValue(key, out MethodInfo info))
			{
				_methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			}
			if (info != null) info.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Input
	{
		//宿主设定本帧鼠标左键按下或松开
		public static bool mouseDown, mouseUp;

		public static bool GetMouseButtonDown(int button)
		{
			// Only the left button exists here; Unity reports other buttons too.
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed here; Unity measures deltaTime anew each frame.
		/// </summary>
		public const float deltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void LogWarning(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random _random = new System.Random();

		//不含 max
		public static int Range(int min, int max)
		{
			return _random.Next(min, max);
		}
	}
}
