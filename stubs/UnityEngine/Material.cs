// Stand-in for the Unity engine's Material, with blank art: one property, a colour's name.
namespace UnityEngine
{
	public class Material : Object
	{
		public string color;

		public void CopyPropertiesFromMaterial(Material mat) => color = mat.color;
	}
}
