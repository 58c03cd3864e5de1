// Stand-in for the Unity engine's SerializeField attribute.
namespace UnityEngine
{
	public class SerializeField : System.Attribute
	{
	}
}
