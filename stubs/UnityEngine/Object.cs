// Stand-in for the Unity engine's Object.
namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static GameObject Instantiate(GameObject original) => original.Copy();
	}
}
