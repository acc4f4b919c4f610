/*
 * Stand-in for the Unity engine (not the engine): objects, components and behaviours as the game's
 * scripts use them. A destroyed object compares equal to null, as in Unity; MonoBehaviour messages
 * are found by name and sent by the Host.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Destruction and OnDestroy happen at once here, whereas Unity waits until the end of the
		/// current frame.
		/// </summary>
		public static void Destroy(Object target)
		{
			if (ReferenceEquals(target, null) || target.destroyed) return;
			if (target is GameObject gameObject)
			{
				foreach (var component in gameObject.components.ToList()) Destroy(component);
				foreach (var child in gameObject.children.ToList()) Destroy(child);
				gameObject.destroyed = true;
				Host.objects.Remove(gameObject);
				return;
			}
			var behaviour = (Component)target;
			behaviour.destroyed = true;
			behaviour.gameObject.components.Remove(behaviour);
			if (!(behaviour is MonoBehaviour mono)) return;
			Host.behaviours.Remove(mono);
			Host.Send(mono, "OnDestroy");
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var gameObject = target as GameObject ?? ((Component)target).gameObject;
			while (gameObject.parent != null) gameObject = gameObject.parent;
			gameObject.kept = true;
		}

		public static bool operator ==(Object a, Object b)
		{
			var aNull = ReferenceEquals(a, null) || a.destroyed;
			var bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly List<GameObject> children = new List<GameObject>();
		internal GameObject parent;
		internal bool kept;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			this.parent = parent;
			parent?.children.Add(this);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

		/// <summary>
		/// Only the flag changes here; Unity also sends OnEnable or OnDisable to the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Host.behaviours.Add(behaviour);
				Host.Send(behaviour, "Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Inactive children are searched too, unlike in Unity's default, which returns components
		/// only from active objects.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class
		{
			return GetComponent<T>() ?? children.Select(child => child.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Host.Step(new Host.Coroutine { Owner = this, Routine = routine });
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}
