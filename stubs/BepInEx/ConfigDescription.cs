// Stand-in for the BepInEx mod loader's ConfigDescription.
namespace BepInEx.Configuration
{
	public class ConfigDescription(string description)
	{
		public string Description { get; } = description;
	}
}
