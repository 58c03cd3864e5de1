// Stand-in for the Unity engine's GameObject: it holds components and wakes them as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		private List<Component> m_components = new List<Component>();
		private bool m_active = true;

		public GameObject(string name) => this.name = name;

		public T AddComponent<T>() where T : Component
		{
			var component = Attach(typeof(T));
			if (m_active)
				Wake(component);
			return (T)component;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>Turning it on wakes its components: Awake once, OnEnable each time.</summary>
		public void SetActive(bool value)
		{
			bool waking = value && !m_active;
			m_active = value;
			if (waking)
				m_components.ForEach(Wake);
		}

		/// <summary>Adds a component without waking it, as a prefab in a bundle holds it.</summary>
		internal Component Attach(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			m_components.Add(component);
			return component;
		}

		internal Component GetComponent(Type type) => m_components.FirstOrDefault(type.IsInstanceOfType);

		/// <summary>Copies it and its components, pointing references between them into the copy, and wakes it.</summary>
		internal GameObject Copy()
		{
			var copy = (GameObject)MemberwiseClone();
			copy.m_components = m_components.Select(component => component.CopyTo(copy)).ToList();
			foreach (var component in copy.m_components)
				foreach (var field in component.GetType().GetFields(Members))
					if (field.GetValue(component) is Component part && part.gameObject == this)
						field.SetValue(component, copy.m_components[m_components.IndexOf(part)]);
			if (m_active)
				copy.m_components.ForEach(Wake);
			return copy;
		}

		private static void Wake(Component component)
		{
			if (!component.m_awake)
			{
				component.m_awake = true;
				Call(component, "Awake");
			}
			Call(component, "OnEnable");
		}

		private static void Call(Component component, string method) =>
			component.GetType().GetMethod(method, Members)?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
	}
}
