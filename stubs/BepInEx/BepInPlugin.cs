// Stand-in for the BepInEx mod loader's BepInPlugin attribute.
namespace BepInEx
{
	public class BepInPlugin : System.Attribute
	{
		public BepInPlugin(string GUID, string Name, string Version) => this.GUID = GUID;

		public string GUID { get; }
	}
}
