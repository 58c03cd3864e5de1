// Stand-in for the Unity engine's Renderer; it draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material m_material;

		/// <summary>This renderer's own material, never shared with the prefab or another copy.</summary>
		public Material material => m_material ??= new Material();

		internal override Component CopyTo(GameObject owner)
		{
			var copy = (Renderer)base.CopyTo(owner);
			copy.m_material = null;
			return copy;
		}
	}
}
