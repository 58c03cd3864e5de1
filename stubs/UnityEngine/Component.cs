// Stand-in for the Unity engine's Component: a part of a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		internal bool m_awake;

		public GameObject gameObject { get; internal set; }

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		/// <summary>A copy of this component on another GameObject, not yet woken.</summary>
		internal virtual Component CopyTo(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.m_awake = false;
			return copy;
		}
	}
}
